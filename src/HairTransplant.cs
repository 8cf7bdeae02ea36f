using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

/// <summary>
/// Scene controller for the hair transplant, the fourth surgery. The tray brings one tool a step;
/// each tool's arrival on the head starts its work, then it goes back, the tray slides out and
/// comes back with the next tool. The plate's step opens the hair sampling.
/// </summary>
public class HairTransplant : BaseMenu
{
    public GameObject tray;
    /// <summary>
    /// The tray's slots in the order that HairTransplantHit numbers the tools: marker, trimmer,
    /// cutter, iodine, scissor, plate, needle, machine, hair machine. A slot holds its tool and,
    /// where there is one, the locked second tool.
    /// </summary>
    public GameObject[] traySlots;
    public GameObject hairPointer;
    public GameObject report;
    public GameObject backButton;
    public GameObject iodine;
    public Sprite iodineSprite;
    public Sprite iodineSpriteDefault;
    public GameObject iodine2;
    public Sprite iodineSprite2;
    public Sprite iodineSpriteDefault2;
    public GameObject scissor2;
    public GameObject cutter2;
    public GameObject needle2;
    public GameObject trimmer;
    public GameObject trimmer2;
    public GameObject plate;
    public GameObject[] locks;
    public static HairTransplant _instance;
    public Text activityText;
    public int activtiTime = 120;
    public GameObject timeHolder;
    public GameObject objectivePanel;
    private int slot = 0;
    private GameObject toolInUse;
    private bool isSampling;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        // A missing key reads as 0, so the booster button stays visible until Boost is stored as
        // 1.
        if (PlayerPrefs.GetInt("Boost") == 1)
        {
            watchVideoButtonHolder._instance.boosterBtnHead.SetActive(false);
        }
        TimeManager._instance.head = this.gameObject;
        timeHolder.SetActive(true);
        objectivePanel.SetActive(true);
        watchVideoButtonHolder._instance.boosterHead.SetActive(true);
        UiHandler._instance.lockUnlockToolsHeadSurgery();
        // Re-arms LevelBack for this run, since LevelBack clears the flag on first use.
        Singleton<GameManager>.Instance.isBack = true;
    }

    void Update()
    {
        // This menu runs again only once the sampling menu has popped; the plate then goes back.
        if (isSampling)
        {
            isSampling = false;
            Invoke("ToolBackToTray", 1.5f);
        }
    }

    /// <summary>
    /// The end of a tool's arrival tween on the head: the tool works for 2 s, then goes back.
    /// </summary>
    public void ToolOnHead(GameObject tool)
    {
        toolInUse = tool;
        Invoke("ToolBackToTray", 2f);
    }

    public void ToolBackToTray()
    {
        CancelInvoke("ToolBackToTray");
        // The return tween starts from where the tool is, so it flies back without a jump.
        toolInUse.GetComponents<TweenPosition>()[1].from = toolInUse.transform.localPosition;
        toolInUse.GetComponents<TweenPosition>()[1].PlayForward();
        Invoke("TrayReverse", 1.5f);
    }

    public void TrayReverse()
    {
        CancelInvoke("TrayReverse");
        tray.GetComponent<TweenPosition>().PlayReverse();
        // After the last tool the tray stays out and the report follows.
        if (slot == traySlots.Length - 1)
        {
            Invoke("BackToLevelSelection", 2f);
        }
        else
        {
            Invoke("NextToolReady", 2f);
        }
    }

    public void NextToolReady()
    {
        CancelInvoke("NextToolReady");
        traySlots[slot].SetActive(false);
        slot++;
        traySlots[slot].SetActive(true);
        hairPointer.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Picking up an iodine bottle tilts it. HairTransplantHit reads the tilted sprite's name to
    /// tell which bottle was used.
    /// </summary>
    public void IodineTextureChange()
    {
        iodine.GetComponent<Image>().sprite = iodineSprite;
    }

    public void IodineTextureChange2()
    {
        iodine2.GetComponent<Image>().sprite = iodineSprite2;
    }

    public void IodineOnSkin(GameObject tool)
    {
        toolInUse = tool;
        Invoke("IodineRevertSprite", 2f);
    }

    public void IodineRevertSprite()
    {
        CancelInvoke("IodineRevertSprite");
        iodine.GetComponent<Image>().sprite = iodineSpriteDefault;
        iodine2.GetComponent<Image>().sprite = iodineSpriteDefault2;
        ToolBackToTray();
    }

    /// <summary>
    /// The sample step: 1 s after the plate reaches the skin the hair sampling covers the scene.
    /// </summary>
    public void PlateOnSkin()
    {
        toolInUse = plate;
        Invoke("OpenHairSampling", 1f);
    }

    public void OpenHairSampling()
    {
        CancelInvoke("OpenHairSampling");
        isSampling = true;
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.HairSampling);
    }

    public void BackToLevelSelection()
    {
        CancelInvoke("BackToLevelSelection");
        // The timer is stopped before the report so it cannot expire over the result screen.
        TimeManager._instance.stopC();
        TimeManager._instance.timerHead.SetActive(false);
        watchVideoButtonHolder._instance.boosterBtnHead.SetActive(false);
        watchVideoButtonHolder._instance.inAppButton.SetActive(false);
        report.SetActive(true);
        backButton.SetActive(false);
    }

    public void OnNextButtonPress()
    {
        // Saves the last unlock before leaving, so the map shows every level open after the pop.
        PlayerPrefs.SetInt("levelFive", 1);
        PlayerPrefs.Save();
        watchVideoButtonHolder._instance.inAppButton.SetActive(true);
        Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
    }

    public override void OnBackBtnPress()
    {
        TimeManager._instance.timerHead.SetActive(false);
        watchVideoButtonHolder._instance.boosterBtnHead.SetActive(false);
        watchVideoButtonHolder._instance.inAppButton.SetActive(false);
        // Once the report is showing, back only hides the timer and buttons.
        if (!report.activeSelf)
        {
            Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.QuitPopUp);
        }
    }

    public void LevelBack()
    {
        // The flag makes the back action fire once per run. Start sets it back to true.
        if (Singleton<GameManager>.Instance.isBack)
        {
            Singleton<GameManager>.Instance.isBack = false;
            OnBackBtnPress();
        }
    }

    /// <summary>
    /// Hides the timer and booster and stops the countdown whenever this menu is disabled,
    /// including when the hair sampling is pushed over it.
    /// </summary>
    public void OnDisable()
    {
        timeHolder.SetActive(false);
        watchVideoButtonHolder._instance.boosterHead.SetActive(false);
        TimeManager._instance.stopC();
    }

    public void ObjectiveDismiss()
    {
        // The round timer starts only when the objective panel is dismissed, not in Start.
        TimeManager._instance.StartTimeCourtine(activtiTime, activityText);
    }

    public void boosterWatchVideoButton()
    {
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            if (TimeManager._instance.head != null && TimeManager._instance.head.activeInHierarchy)
            {
                GameAnalytics.NewDesignEvent("UI_Navigation:HeadSurgery:Booster_Btn:Clicked");
                GameAnalytics.NewDesignEvent("UI_Navigation:HeadSurgery:BoosterPanel:Opened");
            }
            watchVideoButtonHolder._instance.watchVideoBoosterButton.SetActive(true);
            watchVideoButtonHolder._instance.watchVideoBoosterPanel.SetActive(true);
        }
        else
        {
            GameAnalytics.NewDesignEvent("UI_Navigation:HeadSurgery:Booster_Btn:Clicked");
            GameAnalytics.NewDesignEvent("UI_Navigation:HeadSurgery:NoRewardedVideoAvailablePanel:Opened");
            watchVideoButtonHolder._instance.watchVideoBoosterButton.SetActive(false);
            watchVideoButtonHolder._instance.noRewardedPanel.SetActive(true);
        }
    }

    public void headUpgradeWatchVideoButton()
    {
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            if (TimeManager._instance.head != null && TimeManager._instance.head.activeInHierarchy)
            {
                GameAnalytics.NewDesignEvent("UI_Navigation:HeadSurgery:Upgrade_Btn:Clicked");
                GameAnalytics.NewDesignEvent("UI_Navigation:HeadSurgery:UpgradePanel:Opened");
            }
            watchVideoButtonHolder._instance.watchVideoHeadUpgradeButton.SetActive(true);
            watchVideoButtonHolder._instance.watchVideoHeadUpgradePanel.SetActive(true);
        }
        else
        {
            GameAnalytics.NewDesignEvent("UI_Navigation:HeadSurgery:Upgrade_Btn:Clicked");
            GameAnalytics.NewDesignEvent("UI_Navigation:HeadSurgery:NoRewardedVideoAvailablePanel:Opened");
            watchVideoButtonHolder._instance.watchVideoHeadUpgradeButton.SetActive(false);
            watchVideoButtonHolder._instance.noRewardedPanel.SetActive(true);
        }
    }
}
