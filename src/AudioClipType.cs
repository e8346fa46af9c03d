/// <summary>
/// Sound names; AudioManager maps each clip to one by its name.
/// </summary>
public enum AudioClipType
{
    overture,
    slime,
    bat,
    golem
}
