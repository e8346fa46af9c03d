/// <summary>
/// Which screen the game is on, kept in GameManager.gameState.
/// </summary>
public enum GameState
{
    MENU,
    SELECT_LEVEL
}
