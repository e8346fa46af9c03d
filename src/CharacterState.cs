/// <summary>
/// A character's state; IDLE is its only value here.
/// </summary>
public enum CharacterState
{
    IDLE
}
