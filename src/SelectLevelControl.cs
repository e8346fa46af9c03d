/*
 * Drives the level-select screen: sets the game state, sends an ad event, keeps the overture
 * playing, and shows coins and upgraded stats.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelControl : MonoBehaviour
{
    public Text tCoin;
    public static SelectLevelControl instance;
    public GameObject shopPopup;
    public Text thp;
    public Text tAtt;
    void Awake()
    {
        // Each load replaces the static reference, so it points to this scene's instance.
        instance = this;
    }

    private void Start()
    {
        GameManager.gameState = GameState.SELECT_LEVEL;

        MonoSingletonBase<ADInterface>.Instance.SendADEvent(ADType.CPAD, ADSpot.Main);

        // The overture restarts only if a different clip is loaded, so returning from another menu
        // keeps it playing.
        if (AudioManager.instance.AS_MUSIC.clip != AudioManager.instance.audioDic[AudioClipType.overture])
            AudioManager.instance.PlayMusic(AudioClipType.overture);
    }

    private void OnEnable()
    {
        UpdateCoinText();
    }



    void Update()
    {
        // Rebuilt every frame: base 20 health and 5 attack plus saved bonuses, so purchases appear
        // at once.
        thp.text = "生命值:" + (20 + GameManager.dataSave.hpAdd);
        tAtt.text = "攻击力:" + (5 + GameManager.dataSave.atkAdd);
    }

    public void UpdateCoinText()
    {
        tCoin.text = GameManager.dataSave.coin + string.Empty;
    }

    public void MenuClick()
    {
        // Restores normal time in case the game was paused before leaving.
        Time.timeScale = 1;
        LoadSceneFading.LoadScene("scn_menu");
    }

    public void ShowShop()
    {
        shopPopup.SetActive(true);
    }
}
