/*
 * Sets a level-select button's sprite and completion flag from how its level compares with the
 * saved highest level, and starts a fading load of the play scene when an unlocked level is
 * clicked. Levels 7, 15, 22 and 30 use boss sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public int level;
    public Image iButton;
    public Image flag;
    // Start is called before the first frame update
    void Start()
    {
        // With levelMax 5, level 3 is open with its flag, level 5 is open without a flag, and
        // level 7 is locked with the boss sprite.
        if (level < GameManager.dataSave.levelMax)
        {
            iButton.sprite = GameDefine.instance.sprLevelButtonOpen;
            if (level == 7 || level == 15 || level == 22 || level ==30)
            {
                iButton.sprite = GameDefine.instance.sprLevelButtonBossOpen;
            }
            flag.gameObject.SetActive(true);
        }
        else if (level == GameManager.dataSave.levelMax)
        {
            iButton.sprite = GameDefine.instance.sprLevelButtonOpen;
            if (level == 7 || level == 15 || level == 22 || level == 30)
            {
                iButton.sprite = GameDefine.instance.sprLevelButtonBossOpen;
            }
            flag.gameObject.SetActive(false);
        }
        else
        {
            iButton.sprite = GameDefine.instance.sprLevelButtonLock;

            if (level == 7 || level == 15 || level == 22 || level == 30)
            {
                iButton.sprite = GameDefine.instance.sprLevelButtonBossLock;
            }
            flag.gameObject.SetActive(false);

        }
    }

    public void Click()
    {
        // currentLevel is set before the load so the play scene can read which level was chosen;
        // clicks on locked levels are ignored.
        if (level <= GameManager.dataSave.levelMax)
        {
            GameManager.currentLevel = level;
            LoadSceneFading.LoadScene("scn_play");
        }
    }
}
