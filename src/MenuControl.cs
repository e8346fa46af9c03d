/*
 * Main menu setup and buttons: shows the more-games button per build setting and moves to level
 * select.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour
{
    public GameObject moerGame;
    // Start is called before the first frame update
    void Start()
    {
        moerGame.SetActive(BuildSetting.Instance.showMoreGame);
        // Marks the game as being in the menu state.
        GameManager.gameState = GameState.MENU;
    }

    public void Play()
    {
        LoadSceneFading.LoadScene("scn_select_level");
        
    }

    public void OnClickMoerGame()
    {
        MonoSingletonBase<PlatformSetting>.Instance.MoreGame();
    }
}
