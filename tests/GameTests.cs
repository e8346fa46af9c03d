/*
 * Drives the game through Player's commands and checks the printed screen and the log, one
 * scenario per test. The constructor resets the engine, the build settings and the save data, then
 * starts on the splash. Load jumps straight to another scene. Console output goes to a
 * StringWriter, and Dispose checks it for any exception Engine caught and printed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game through the start's scenes and commands.
public class GameTests : System.IDisposable
{
    /// <summary>
    /// Catches Debug.Log lines from the stubs and the exceptions Engine prints instead of throwing.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    static GameplayControl Battle => GameplayControl.instance;
    static string Screen => Player.Screen();
    static void Has(string shown) => Assert.Contains(shown, Screen);
    static void At(string scene) => Assert.Equal(scene, SceneManager.GetActiveScene().name);

    public GameTests()
    {
        System.Console.SetOut(log);
        // Engine, BuildSetting and GameManager are static and outlive a test, so each is set back
        // here before the splash starts.
        Engine.Reset();
        BuildSetting.Instance.language = LanguageType.Chinese;
        BuildSetting.Instance.showMoreGame = true;
        GameManager.dataSave = new DataSaveModule { levelMax = 1, isSoundOn = true, isMusicOn = true };
        GameManager.currentLevel = 1;
        Player.Start();
    }

    // No script threw.
    public void Dispose() => Assert.DoesNotContain("Exception:", log.ToString());

    static void Do(params string[] commands) => commands.ToList().ForEach(Player.Do);

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // 0.1 s rounds to 3 frames: the scene is built and woken at the end of the first, and its
        // Start and Update run in the second.
        Engine.Run(0.1f);
    }

    [Fact]
    public void SplashWaitsInChineseLoadsTheMenuOnceElseAndTogglesCopyright()
    {
        // With the two frames from Start, 1.9 s makes 59 frames, still on the splash; the menu
        // follows within 6 more.
        Do("wait 1.9");
        At("scn_mask");
        BuildSetting.Instance.IsShowCopyrightEvent(false);
        Assert.DoesNotContain("Copyright", Screen);
        BuildSetting.Instance.IsShowCopyrightEvent(true);
        Has("Copyright");
        Do("wait 0.2");
        At("scn_menu");
        Assert.Contains("ADInterface.Init", log.ToString());
        BuildSetting.Instance.language = LanguageType.English;
        Load("scn_mask");
        // Assert.Same passes only for one instance, or for null both times, so no new menu scene
        // is built in these 3 seconds.
        MenuControl menu = Object.FindObjectOfType<MenuControl>();
        Do("wait 3");
        Assert.Same(menu, Object.FindObjectOfType<MenuControl>());
    }

    [Fact]
    public void MenuShowsMoreGameBySetting()
    {
        Load("scn_menu");
        Assert.Equal(GameState.MENU, GameManager.gameState);
        Do("click MoreGame");
        Assert.Contains("PlatformSetting.MoreGame", log.ToString());
        BuildSetting.Instance.showMoreGame = false;
        Load("scn_menu");
        Assert.DoesNotContain("MoreGame", Screen);
    }

    [Fact]
    public void LevelSelectShowsStatsShopAndStartsTheOvertureOnce()
    {
        GameManager.dataSave.hpAdd = 3;
        GameManager.dataSave.coin = 9;
        Do("wait 3", "click Play", "wait 1");
        Assert.Equal(GameState.SELECT_LEVEL, GameManager.gameState);
        Assert.Contains("SendADEvent CPAD Main", log.ToString());
        // 23 is 20 + hpAdd 3 and 5 is 5 + atkAdd 0, the same bases GameplayControl uses.
        Has("Coin: 9\nHp: 生命值:23\nAtk: 攻击力:5");
        Do("click Shop");
        Has("ShopPopup");
        Time.timeScale = 0;
        Do("click Menu");
        Assert.Equal(1, Time.timeScale);
        AudioSource music = AudioManager.instance.AS_MUSIC;
        Do("wait 1", "click Play", "wait 1");
        // The first AudioManager is kept across scenes and later copies destroy themselves, so one
        // source records every play: the overture just once after two visits.
        Assert.Same(music, AudioManager.instance.AS_MUSIC);
        Assert.Equal("overture", music.played.Single().name);
    }

    [Fact]
    public void LevelButtonsOpenUpToLevelMaxAndStartOnlyOpenLevels()
    {
        // With levelMax 15, levels up to 15 are open and later ones locked; the boss buttons
        // checked are 7, 15 and 22, and the flag shows on 7 and 14 but not on 15.
        GameManager.dataSave.levelMax = 15;
        Load("scn_select_level");
        Has("Level7: level_boss_open\nFlag: flag");
        Has("Level14: level_open\nFlag: flag\nLevel15: level_boss_open\nLevel16: level_lock");
        Has("Level22: level_boss_lock");
        Do("click Level16", "wait 1");
        At("scn_select_level");
        Do("click Level15", "wait 1");
        Assert.Equal(15, GameManager.currentLevel);
        At("scn_play");
    }

    [Fact]
    public void DragSnapsToTheNearerPage()
    {
        Load("scn_select_level");
        ScrollRect scroll = Object.FindObjectOfType<ScrollRect>();
        // Past the middle, 0.6 snaps to the second page at position 1; 0.4 snaps back to 0. Both
        // are checked to two decimals.
        Do("drag 0.6", "wait 2");
        Has("Page: 2/2");
        Assert.Equal(1, scroll.horizontalNormalizedPosition, 2);
        Do("drag 0.4", "wait 2");
        Has("Page: 1/2");
        Assert.Equal(0, scroll.horizontalNormalizedPosition, 2);
    }

    [Fact]
    public void FadeDropsLoadsAskedMeanwhileAndClearsAfterTheSceneChanges()
    {
        Load("scn_menu");
        Do("click Play");
        // This second request comes during the fade and is dropped: the scene reached is level
        // select, not scn_play.
        LoadSceneFading.LoadScene("scn_play");
        for (int i = 0; i < 60 && SceneManager.GetActiveScene().name == "scn_menu"; i++)
        {
            Engine.Frame();
        }
        // The loop stops on the frame the scene changes, after at most 60 frames; alpha is then 1,
        // and a second later 0 again.
        Assert.Equal(1, LoadSceneFading.instance.fading.alpha);
        Do("wait 1");
        Assert.Equal(0, LoadSceneFading.instance.fading.alpha);
        At("scn_select_level");
    }

    [Fact]
    public void SoundButtonSwitchesAllSound()
    {
        Load("scn_menu");
        Has("Sound: sound_on");
        Do("click Sound");
        Has("Sound: sound_off");
        Assert.True(AudioManager.instance.AS_MUSIC.mute && AudioManager.instance.AS_SOUND.mute && !GameManager.dataSave.isMusicOn);
        Do("click Sound");
        Has("Sound: sound_on");
    }

    [Fact]
    public void AttackHitsTheMonsterThenEndsTheTurn()
    {
        GameManager.dataSave.atkAdd = 2;
        Load("scn_play");
        // The attack is 5 + atkAdd 2 = 7: the slime still has 12 hp at 1.3 s and 5 by 1.5 s, and
        // the hit lowers its turn counter from 2 to 1.
        Do("click Attack", "wait 1.3");
        Assert.Equal(12, Battle.monsterHp);
        Do("wait 0.2");
        Assert.Equal(5, Battle.monsterHp);
        Has("HpLoseEffect: -7");
        Assert.Equal(Battle.monsterPos.position, Battle.hpLoseEffect.transform.position);
        Do("wait 0.5");
        Assert.Equal(1, Battle.turnCount);
    }

    [Fact]
    public void MonsterTurnHitsTheTeamUnlessShielded()
    {
        Load("scn_play");
        // A spent counter makes the next Update attack and refill it to the slime's turn of 2; the
        // team drops from 20 to 18 hp and the slime sound plays once.
        Battle.turnCount = 0;
        Do("wait 0.5");
        Assert.Equal(18, Battle.hp);
        Assert.Equal(2, Battle.turnCount);
        Assert.Equal("slime", AudioManager.instance.AS_SOUND.played.Single().name);
        Has("Bunny: damage\nWolf: damage\nCat: damage\nHpLoseEffect: -2\nAttack: button_attack\nSlime: attack");
        Assert.Equal(-2.7f, Battle.hpLoseEffect.transform.position.x, 3);
        // With a shield the same attack costs no hp, and the effect shows its text instead of a
        // number.
        Battle.playerShieldLevel = 1;
        Battle.turnCount = 0;
        Do("wait 0.5");
        Assert.Equal(18, Battle.hp);
        Has("HpLoseEffect: 闪避");
    }

    [Fact]
    public void DeadMonstersMakeWayUntilTheLevelIsWon()
    {
        Load("scn_play");
        // A slime at 0 hp dies once; after its death animation it is gone and the bat, with 20 hp,
        // takes monsterPos. Killing the bat, the level's last monster, raises levelMax from 1 to
        // 2.
        Battle.monsterHp = 0;
        Do("wait 0.5");
        Has("Slime: death");
        Do("wait 0.6");
        Assert.DoesNotContain("Slime", Screen);
        Has("Bat: idle");
        Assert.Equal(20, Battle.monsterHp);
        Assert.Equal(Battle.monsterPos.position, Battle.monster.characterControl.transform.position);
        Battle.monsterHp = 0;
        Do("wait 2");
        Assert.Equal(2, GameManager.dataSave.levelMax);
        At("scn_select_level");
    }

    [Fact]
    public void DefeatLeavesTheLevelLocked()
    {
        Load("scn_play");
        // Team hp 0 plays all three deaths and loads level select without raising levelMax, which
        // only NextEnemy does.
        Battle.hp = 0;
        Do("wait 0.3");
        Has("Bunny: death\nWolf: death\nCat: death");
        Do("wait 1");
        At("scn_select_level");
        Assert.Equal(1, GameManager.dataSave.levelMax);
    }

    [Fact]
    public void LoadersFillTheirDictionariesFromTheDataFiles()
    {
        LoadingControl.LoadMonsterData();
        LoadingControl.LoadLevelsData();
        LoadingControl.LoadCardData();
        Assert.Equal(30, GameManager.levelDict.Count);
        Assert.NotEmpty(GameManager.cardDict);
        foreach (JObject monster in GameManager.enemyDict.Values)
        {
            // Each monster's audioNam must parse as an AudioClipType, the key AudioManager stores
            // its clips by.
            System.Enum.Parse<AudioClipType>((string)monster["audioNam"]);
        }
        foreach (string level in new[] { "7", "15", "22", "30" })
        {
            Assert.Equal("boss", (string)((JObject)GameManager.enemyDict[((JArray)GameManager.levelDict[level]).Last.ToString()])["type"]);
        }
    }

    [Fact]
    public void CharactersGoBackToIdleOnlyWhileTheyHaveHp()
    {
        Load("scn_play");
        Battle.bunny.Damage();
        // A stub animation lasts 1 s, so 1.1 s lets the damage animation end and idle return.
        Do("wait 1.1");
        Has("Bunny: idle");
        // Turning the battle object off stops its Update, so hp 0 loads no scene while bunny's
        // death is watched.
        Battle.gameObject.SetActive(false);
        Battle.hp = 0;
        Battle.bunny.PlayDeath();
        Do("wait 1.5");
        Has("Bunny: death");
    }

    [Fact]
    public void ShuffleKeepsTheItems()
    {
        List<int> list = Enumerable.Range(0, 20).ToList();
        list.Shuffle();
        Assert.Equal(Enumerable.Range(0, 20), list.OrderBy(i => i));
        Assert.NotEqual(Enumerable.Range(0, 20), list);
        List<int> one = new List<int> { 5 };
        one.Shuffle();
        Assert.Equal(new[] { 5 }, one);
    }

    [Fact]
    public void TextsShowTheBuildLanguage()
    {
        Has("Tip: 抵制不良游戏，拒绝盗版游戏。 \n适度");
        Has("Copyright: 版权所有");
        BuildSetting.Instance.language = LanguageType.English;
        Load("scn_menu");
        Has("Play: Play");
    }

    [Fact]
    public void SetLanguageTellsListenersAfterTheChange()
    {
        LocalizationManager manager = MonoSingletonBase<LocalizationManager>.Instance;
        string heard = null;
        // The listener reads a text inside the event, so getting "Shop" shows the language was
        // switched before the event fired.
        manager.languageChangeEvent += () => heard = manager.GetText("shop");
        manager.SetLanguage(LanguageType.English);
        Assert.Equal("Shop", heard);
    }
}
