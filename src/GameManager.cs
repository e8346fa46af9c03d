using System.Collections.Generic;

// State shared by every scene: saved progress, the level being played and the loaded game data.
public class GameManager
{
    // A new game: level 1 open, no coins, sound and music on.
    public static DataSaveModule dataSave = new DataSaveModule { levelMax = 1, isSoundOn = true, isMusicOn = true };
    public static int currentLevel;
    public static GameState gameState;
    public static Dictionary<string, object> levelDict;
    public static Dictionary<string, object> enemyDict;
    public static Dictionary<string, object> cardDict;
}
