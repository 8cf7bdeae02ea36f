// Builds the game's one scene, as the engine's scene file would: the root that every menu uses and an
// inactive template for each menu, registered with MenuManager. Objects carry the names, children,
// components and sprite names that the scripts look up; they are blank placeholders, with no art.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scene
{
    public static GameObject root;
    public static MenuManager menuManager;
    public static TimeManager timeManager;
    public static watchVideoButtonHolder holder;
    public static ExitScript exitScript;
    public static UpgradedTools upgradedTools;

    public static void Build()
    {
        root = Obj("Root");
        Obj("GameManager", root).AddComponent<GameManager>();
        menuManager = Obj("MenuManager", root).AddComponent<MenuManager>();
        AddSoundManager();
        ParticleManager particles = Obj("ParticleManager", root).AddComponent<ParticleManager>();
        particles.LevelCompleted = Obj("LevelCompleted", particles.gameObject, false);
        upgradedTools = Obj("UpgradedTools", root).AddComponent<UpgradedTools>();
        foreach (FieldInfo f in typeof(UpgradedTools).GetFields())
            if (f.FieldType == typeof(Sprite)) f.SetValue(upgradedTools, Spr("upgraded-" + f.Name));
        AddTimeManager();
        AddWatchVideoButtons();
        AddExitScript();

        AddStories();
        AddStartScene();
        AddLevelMap();
        AddNoseSurgery();
        AddLipSurgery();
        AddScarSurgery();
        AddHairTransplant();
        AddMiniGameOne();
        AddMiniGameTwo();
        AddRootComponents();
    }

    static partial void AddLevelMap();
    static partial void AddNoseSurgery();
    static partial void AddLipSurgery();
    static partial void AddScarSurgery();
    static partial void AddHairTransplant();
    static partial void AddMiniGameOne();
    static partial void AddMiniGameTwo();
    static partial void AddRootComponents();

    // Helpers ------------------------------------------------------------------------------

    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    public static Image Img(string name, GameObject parent, string sprite = null, bool active = true)
    {
        Image image = Obj(name, parent, active).AddComponent<Image>();
        if (sprite != null) image.sprite = Spr(sprite);
        return image;
    }

    public static Text Txt(string name, GameObject parent, string text = "", bool active = true)
    {
        Text t = Obj(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Sprite Spr(string name)
    {
        return new Sprite(name);
    }

    /// <summary>An inactive menu template for the state, registered with MenuManager.</summary>
    public static T Menu<T>(GameManager.GameState state) where T : BaseMenu
    {
        T menu = Obj(state.ToString(), menuManager.gameObject, false).AddComponent<T>();
        menu.state = state;
        menuManager.menuTemplates.Add(menu);
        return menu;
    }

    /// <summary>A full-screen menu's own rewarded video manager, with its offer panel.</summary>
    public static RewardedVideoManger Rewarded(GameObject menu, int id = 0)
    {
        RewardedVideoManger rewarded = menu.AddComponent<RewardedVideoManger>();
        rewarded.id = id;
        rewarded.RewardPanel = Obj("RewardPanel", menu, false);
        return rewarded;
    }

    /// <summary>A surgery's own UiHandler with its pause, win, fail and rate panels, and its
    /// rewarded video manager.</summary>
    public static void SurgeryPanels(GameObject g)
    {
        UiHandler ui = g.AddComponent<UiHandler>();
        ui.pausePanel = Obj("PausePanel", g, false);
        ui.levelWinPanel = Obj("LevelWinPanel", g, false);
        ui.levelFailPanel = Obj("LevelFailPanel", g, false);
        ui.rateUsPanel = Obj("RateUsPanel", g, false);
        Rewarded(g);
    }

    // Root ---------------------------------------------------------------------------------

    static void AddSoundManager()
    {
        SoundManager sound = Obj("SoundManager", root).AddComponent<SoundManager>();
        sound.bgSource = Obj("Music", sound.gameObject).AddComponent<AudioSource>();
        sound.bgSource.loop = true;
        sound.effectSource = Obj("Effects", sound.gameObject).AddComponent<AudioSource>();
        sound.bgClips = new[] { new AudioClip("GamePlayMusic"), new AudioClip("LevelSelectionMusic"), new AudioClip("MainMenuMusic") };
        foreach (FieldInfo f in typeof(SoundManager).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip(f.Name));
    }

    static void AddTimeManager()
    {
        timeManager = Obj("TimeManager", root).AddComponent<TimeManager>();
        GameObject g = timeManager.gameObject;
        timeManager.timeText = new Text[0];
        timeManager.timerNose = Obj("TimerNose", g, false);
        timeManager.timerHead = Obj("TimerHead", g, false);
        timeManager.timerLips = Obj("TimerLips", g, false);
        timeManager.timerScar = Obj("TimerScar", g, false);
        // The rewarded panel's own countdown: an animation state that ends on the fail panel.
        timeManager.rewardedPanel = Obj("RewardedPanel", g, false);
        Animator countdown = timeManager.rewardedPanel.AddComponent<Animator>();
        countdown.stateLength = 5f;
        countdown.behaviours.Add(new MyStateTmer());
        timeManager.rewardedPanel.AddComponent<TimeUp>();
        // The extra-time offer opens over whichever surgery is running and hides its tool tray.
        trayActivator trays = timeManager.rewardedPanel.AddComponent<trayActivator>();
        trays.eventsOnEnable = new UnityEvent();
        trays.eventsOnDisable = new UnityEvent();
        Obj("WatchVideoButton", timeManager.rewardedPanel);
        Obj("CrossButton", timeManager.rewardedPanel);
        timeManager.levelFailPanel = Obj("LevelFailPanel", g, false);
        Obj("HomeButton", timeManager.levelFailPanel);
    }

    static void AddWatchVideoButtons()
    {
        holder = Obj("WatchVideoButtonHolder", root).AddComponent<watchVideoButtonHolder>();
        foreach (FieldInfo f in typeof(watchVideoButtonHolder).GetFields())
        {
            if (f.FieldType != typeof(GameObject)) continue;
            string name = char.ToUpperInvariant(f.Name[0]) + f.Name.Substring(1);
            f.SetValue(holder, Obj(name, holder.gameObject, false));
        }
        // Each surgery shows its booster; the booster's button shows with it until Boost is bought.
        PutButton(holder.boosterBtnNose, holder.boosterNose);
        PutButton(holder.boosterBtnLips, holder.boosterLips);
        PutButton(holder.boosterBtnScar, holder.boosterScar);
        PutButton(holder.boosterBtnHead, holder.boosterHead);
    }

    static void PutButton(GameObject button, GameObject booster)
    {
        button.transform.parent = booster.transform;
        button.SetActive(true);
    }

    static void AddExitScript()
    {
        exitScript = Obj("ExitScript", root).AddComponent<ExitScript>();
        GameObject g = exitScript.gameObject;
        exitScript.btn_sound = Obj("ButtonSound", g);
        exitScript.btn_sound.AddComponent<AudioSource>().clip = new AudioClip("button");
        exitScript.exitPanel = Obj("ExitPanel", g, false);
        exitScript.noRewardedAvailable = Obj("NoRewardedAvailable", g, false);
        exitScript.noRewardedAvailableMiniGame = Obj("NoRewardedAvailableMiniGame", g, false);
        exitScript.specialOfferPanel = Obj("SpecialOfferPanel", g, false);
        exitScript.watchVideoButton = Obj("WatchVideoButton", exitScript.specialOfferPanel);
        exitScript.congratsPanel = Obj("CongratsPanel", g, false);
        exitScript.congratsPanelInappMiniGame = Obj("CongratsPanelInappMiniGame", g, false);
        string[] tools = { "Iodine", "Scissor", "Cutter", "Clipper", "Stich", "Trimmer", "Machine" };
        exitScript.upgradedToolImages = new GameObject[tools.Length];
        exitScript.congratsTools = new GameObject[tools.Length];
        for (int i = 0; i < tools.Length; i++)
        {
            exitScript.upgradedToolImages[i] = Img("Offer" + tools[i], exitScript.specialOfferPanel, "upgraded-" + tools[i].ToLowerInvariant(), false).gameObject;
            exitScript.congratsTools[i] = Img("Congrats" + tools[i], exitScript.congratsPanel, "upgraded-" + tools[i].ToLowerInvariant(), false).gameObject;
        }
    }

    // The launch: the story and the start screen ------------------------------------------------

    static Image Strip(string name, GameObject parent)
    {
        Image strip = Img(name, parent, name);
        strip.fillAmount = 0f;
        return strip;
    }

    static void AddStories()
    {
        StoryOne one = Menu<StoryOne>(GameManager.GameState.StoryOne);
        GameObject g = one.gameObject;
        one.blast = Img("Blast", g, "blast").gameObject;
        one.blast.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        one.storyLineText = Img("StoryLineText", g, "story-one-text").gameObject;
        one.storyLineText.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        one.stripOne = Strip("StripOne", g);
        one.stripTwo = Strip("StripTwo", g);
        one.stripThree = Strip("StripThree", g);
        one.stripFour = Strip("StripFour", g);
        one.stripFive = Strip("StripFive", g);
        one.lightingBolt = Img("LightingBolt", g, "lighting-bolt", false).gameObject;
        Obj("SkipButton", g);
        Rewarded(g);

        StoryTwo two = Menu<StoryTwo>(GameManager.GameState.StoryTwo);
        g = two.gameObject;
        two.storyLineText = Img("StoryLineText", g, "story-two-text").gameObject;
        two.storyLineText.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        two.stripOne = Strip("StripOne", g);
        two.stripTwo = Strip("StripTwo", g);
        two.stripThree = Strip("StripThree", g);
        two.bgAnimation = Img("BgAnimation", g, "bg-1").gameObject;
        SpriteAnimation bg = two.bgAnimation.AddComponent<SpriteAnimation>();
        bg.frames = new[] { Spr("bg-1"), Spr("bg-2"), Spr("bg-3") };
        bg.enabled = false;
        Obj("SkipButton", g);
        Rewarded(g);

        StoryThree three = Menu<StoryThree>(GameManager.GameState.StoryThree);
        g = three.gameObject;
        three.lips = Img("Lips", g, "lips", false).gameObject;
        three.storyLineText = Img("StoryLineText", g, "story-three-text").gameObject;
        three.storyLineText.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        three.stripOne = Strip("StripOne", g);
        three.stripTwo = Strip("StripTwo", g);
        three.stripThree = Strip("StripThree", g);
        three.stripFour = Strip("StripFour", g);
        three.stripFive = Strip("StripFive", g);
        three.stripSix = Strip("StripSix", g);
        Obj("SkipButton", g);
        Rewarded(g);
    }

    static void AddStartScene()
    {
        StartGameScene start = Menu<StartGameScene>(GameManager.GameState.StartScene);
        GameObject g = start.gameObject;
        start.eyeBlink = Img("EyeBlink", g, "eye-blink").gameObject;
        start.oxygen = Img("Oxygen", g, "oxygen").gameObject;
        start.buttonFullUpgrade = Obj("ButtonFullUpgrade", g);
        Obj("PlayButton", g);
        Obj("RestoreButton", g);
        Obj("RemoveAdsButton", g);
        Rewarded(g);
    }
}
