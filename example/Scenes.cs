// The four scenes, built in code as their scene files would be, with blank placeholder art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SpriterDotNetUnity;

public static class Scenes
{
    public static void Register()
    {
        Engine.Register("scn_mask", Mask);
        Engine.Register("scn_menu", Menu);
        Engine.Register("scn_select_level", SelectLevel);
        Engine.Register("scn_play", Play);
    }

    static void Mask()
    {
        // Setting fields after AddComponent works because Engine.building is true while a builder
        // runs, so no Awake runs until Load wakes the scene's objects afterwards.
        MaskSceneControl mask = Obj("MaskSceneControl").AddComponent<MaskSceneControl>();
        mask.tip = Label(Obj("Tip"), "", "tip").gameObject;
        // The Tip starts empty and gets its text through its Localize key; until then
        // Player.Screen leaves it out.
        mask.copyright = Label(Obj("Copyright"), "版权所有", "").gameObject;
    }

    static void Menu()
    {
        Common();
        MenuControl menu = Obj("MenuControl").AddComponent<MenuControl>();
        // The label sits on the button's own object, so the screen prints the Play text, which
        // Screen prefers to the sprite name.
        Label(Button("Play", "button_play", menu.Play), "", "play");
        menu.moerGame = Button("MoreGame", "button_more_game", menu.OnClickMoerGame);
        Button("Sound", "sound_on").AddComponent<SoundButton>();
    }

    static void SelectLevel()
    {
        Common();
        SelectLevelControl select = Obj("SelectLevelControl").AddComponent<SelectLevelControl>();
        // Labels made with no key get no Localize, so their text is whatever the control writes.
        select.tCoin = Label(Obj("Coin"), "");
        select.thp = Label(Obj("Hp"), "");
        select.tAtt = Label(Obj("Atk"), "");
        Button("Menu", "button_menu", select.MenuClick);
        Label(Button("Shop", "button_shop", select.ShowShop), "", "shop");
        select.shopPopup = Obj("ShopPopup");
        select.shopPopup.AddComponent<Image>().sprite = Sprite("shop_popup");
        // Built inactive, the popup is neither listed on the screen nor woken after the build; a
        // later SetActive(true) wakes it.
        select.shopPopup.SetActive(false);
        Button("Sound", "sound_on").AddComponent<SoundButton>();
        // Objects wake in creation order, so GameDefine's Awake sets its instance before any
        // LevelButton below is woken.
        GameDefine define = Obj("GameDefine").AddComponent<GameDefine>();
        define.sprLevelButtonOpen = Sprite("level_open");
        define.sprLevelButtonBossOpen = Sprite("level_boss_open");
        define.sprLevelButtonLock = Sprite("level_lock");
        define.sprLevelButtonBossLock = Sprite("level_boss_lock");
        GameObject page = Obj("Page");
        // Adding the RectTransform replaces the plain Transform, and its rect reports 800 by 480.
        page.AddComponent<RectTransform>().sizeDelta = new Vector2(800, 480);
        page.AddComponent<ScrollRect>();
        PageView pageView = page.AddComponent<PageView>();
        pageView.text = Label(page, "1/2");
        pageView.content = Obj("Content").AddComponent<RectTransform>();
        pageView.content.SetParent(page.transform);
        for (int i = 1; i <= 30; i++)
        {
            GameObject button = Button("Level" + i, "level_lock");
            button.transform.SetParent(pageView.content);
            LevelButton level = button.AddComponent<LevelButton>();
            level.level = i;
            level.iButton = button.GetComponent<Image>();
            // The flag is its own object made right after its button, so the screen lists it just
            // under that button, as in Level7 then Flag.
            level.flag = Obj("Flag").AddComponent<Image>();
            level.flag.transform.SetParent(button.transform);
            level.flag.sprite = Sprite("flag");
            button.GetComponent<Button>().onClick.AddListener(level.Click);
        }
    }

    static void Play()
    {
        Common();
        Obj("LoadingControl").AddComponent<LoadingControl>();
        GameplayControl play = Obj("GameplayControl").AddComponent<GameplayControl>();
        // The heroes stand at x -3, -2 and -1, left of the monster spot at x 2.
        play.bunny = Hero("Bunny", -3);
        play.wolf = Hero("Wolf", -2);
        play.cat = Hero("Cat", -1);
        play.monsterPos = Obj("MonsterPos").transform;
        play.monsterPos.position = new Vector3(2, 0, 0);
        play.hpLoseEffect = Obj("HpLoseEffect").AddComponent<HpLoseEffect>();
        // The Text shares the effect's object, so the screen shows the lost hp under the name
        // HpLoseEffect.
        play.hpLoseEffect.t = Label(play.hpLoseEffect.gameObject, "");
        Button("Attack", "button_attack", play.AttackClick);
    }

    // The fader and the music, which the first scene that has them keeps.
    static void Common()
    {
        GameObject fader = Obj("LoadSceneFading");
        fader.AddComponent<LoadSceneFading>().fading = fader.AddComponent<Fading>();
        AudioManager audio = Obj("AudioManager").AddComponent<AudioManager>();
        audio.AS_MUSIC = audio.gameObject.AddComponent<AudioSource>();
        audio.AS_SOUND = audio.gameObject.AddComponent<AudioSource>();
        // One placeholder clip per AudioClipType name, so the Enum.Parse in AudioManager.Awake
        // succeeds for each; four names give four clips.
        audio.clips = Enum.GetNames(typeof(AudioClipType)).Select(name => new AudioClip { name = name }).ToArray();
        audio.sprSoundOn = Sprite("sound_on");
        audio.sprSoundOff = Sprite("sound_off");
    }

    static GameObject Obj(string name) => new GameObject(name);

    static Sprite Sprite(string name) => new Sprite { name = name };

    // A Text, localized when it has a key.
    static Text Label(GameObject obj, string text, string key = null)
    {
        Text label = obj.AddComponent<Text>();
        label.text = text;
        if (key != null)
        {
            obj.AddComponent<Localize>().key = key;
        }
        return label;
    }

    static GameObject Button(string name, string sprite, Action onClick = null)
    {
        GameObject obj = Obj(name);
        obj.AddComponent<Image>().sprite = Sprite(sprite);
        // With no action, AddListener gets null, and adding null to the delegate leaves it
        // unchanged, so the click does nothing.
        obj.AddComponent<Button>().onClick.AddListener(onClick);
        return obj;
    }

    static Character Hero(string name, float x)
    {
        GameObject obj = Obj(name);
        obj.transform.position = new Vector3(x, 0, 0);
        obj.AddComponent<SpriterDotNetBehaviour>();
        return obj.AddComponent<Character>();
    }
}
