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
    readonly StringWriter log = new StringWriter();
    static GameplayControl Battle => GameplayControl.instance;
    static string Screen => Player.Screen();
    static void Has(string shown) => Assert.Contains(shown, Screen);
    static void At(string scene) => Assert.Equal(scene, SceneManager.GetActiveScene().name);

    public GameTests()
    {
        System.Console.SetOut(log);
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
        Engine.Run(0.1f);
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
        manager.languageChangeEvent += () => heard = manager.GetText("shop");
        manager.SetLanguage(LanguageType.English);
        Assert.Equal("Shop", heard);
    }
}
