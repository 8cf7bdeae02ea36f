/*
 * Handles the level screen buttons: pause, resume, retry, leaving, win and fail panels, the rating
 * prompt, rewarded videos and tool unlocking. Screen changes go through Singleton<MenuManager>
 * after GameManager's isBack flag is set, and interstitials are shown through ConsoliAds.
 * pauseButton and target set Time.timeScale to 0, and the navigation and resume methods set it
 * back to 1, so the next screen does not start frozen. The active surgery is found by checking
 * each surgery class's static _instance for null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameAnalyticsSDK;
using UnityEngine.UI.Extensions;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class UiHandler : MonoBehaviour
{
    public GameObject levelWinPanel;
    public GameObject levelFailPanel;
    public GameObject pausePanel;

    /// <summary>
    /// Static, so the count is shared by every UiHandler and survives scene loads for the whole
    /// run. levelWin increments it.
    /// </summary>
    private static int rateCounter = 0;
    public GameObject rateUsPanel;

    /// <summary>
    /// Set in Awake, so the most recently woken UiHandler replaces any earlier one.
    /// </summary>
    public static UiHandler _instance;
    /// <summary>
    /// Cached in Start because Start runs after the Awake calls of objects loaded with the scene,
    /// and UpgradedTools.Instance is assigned in Awake.
    /// </summary>
    UpgradedTools ut;
    /// <summary>
    /// Per-instance pause count that pauseButton and resume use to decide which of them shows an
    /// interstitial.
    /// </summary>
    int pauseCounter = 0;

    private void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        ut = UpgradedTools.Instance;
    }

    public void next()
    {
        // The time scale is restored before leaving, because the level may have been paused at 0
        // when this button was pressed.
        Time.timeScale = 1;
        ConsoliAds.Instance.ShowInterstitial(1);//interstitial show
        Singleton<GameManager>.Instance.isBack = true;
        Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
    }

    /// <summary>
    /// Pops the current menu and pushes the same surgery state again, so the level restarts. If
    /// several surgery instances are non-null, each matching block runs in turn. If none is, only
    /// the time scale changes.
    /// </summary>
    public void retry()
    {
        Time.timeScale = 1;
        if (NoseSurgery._instance != null)
        {
            Singleton<GameManager>.Instance.isBack = true;
            Singleton<MenuManager>.Instance.PopMenu();
            Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.NoseSurgery);
        }
        if (HairTransplant._instance != null)
        {
            Singleton<GameManager>.Instance.isBack = true;
            Singleton<MenuManager>.Instance.PopMenu();
            Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.HairTransplant);
        }
        if (LipSurgery._instance != null)
        {
            Singleton<GameManager>.Instance.isBack = true;
            Singleton<MenuManager>.Instance.PopMenu();
            Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.LipsSurgery);
        }
        if (ScarSurgery._instance != null)
        {
            Singleton<GameManager>.Instance.isBack = true;
            Singleton<MenuManager>.Instance.PopMenu();
            Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.ScarSurgeryScene);
        }
    }

    public void home()
    {
        Time.timeScale = 1;
        ConsoliAds.Instance.ShowInterstitial(1);//interstitial show
        Singleton<GameManager>.Instance.isBack = true;
        Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.StartScene);

        // PlayerPrefs.GetInt returns 0 for a missing key. For example, CharacterIndex 3 produces
        // the event "Level3 Quit".
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Level" + PlayerPrefs.GetInt("CharacterIndex") + " Quit");
    }

    public void homeFail()
    {
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("Boost") == 1)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 1;
        }

        // Loads build index 1 directly through SceneManager, bypassing the MenuManager stack that
        // the other exits use.
        SceneManager.LoadScene(1);
    }

    public void resume()
    {
        // On the first pause pauseCounter is 1, so pauseButton has already shown the ad and none
        // is shown here. On later pauses the counter is 2 or more, so the ad moves to resume.
        if (pauseCounter != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(1);//interstitial show
        }
        pausePanel.SetActive(false);
        if (PlayerPrefs.GetInt("Boost") == 1)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    public void play()
    {
        if (PlayerPrefs.GetInt("Boost") == 1)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    public void levelWin()
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "Level" + PlayerPrefs.GetInt("CharacterIndex") + " Complete");
        
        // The prompt appears on every win until "rate" is stored as 1, which only yes() does. no()
        // hides it for this win only.
        rateCounter++;
        if (PlayerPrefs.GetInt("rate") != 1)
        {
            rateUsPanel.SetActive(true);
        }
        levelWinPanel.SetActive(true);
    }

    public void levelFail()
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Level" + PlayerPrefs.GetInt("CharacterIndex") + " Fail");
        ConsoliAds.Instance.ShowInterstitial(1);//interstitial show
        levelFailPanel.SetActive(true);
    }

    /// <summary>
    /// The counter is incremented before the check, so the interstitial is shown on the first press
    /// only. timeScale is set to 0 last, after the ad call.
    /// </summary>
    public void pauseButton()
    {
        pauseCounter += 1;
        pausePanel.SetActive(true);
        if (pauseCounter == 1)
        {
            ConsoliAds.Instance.ShowInterstitial(1);//interstitial show
        }
        Time.timeScale = 0;
    }

    public void target()
    {
        // Freezes time without opening a panel. Only resume, play or a navigation method sets it
        // back to 1.
        Time.timeScale = 0;
    }

    public void yes()
    {
        // Stored before the URL is opened, so levelWin no longer shows the prompt even if the app
        // is left at this point.
        PlayerPrefs.SetInt("rate", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.fun.crazy.sports.doctor.emergency");
        rateUsPanel.SetActive(false);
    }

    public void no()
    {
        rateUsPanel.SetActive(false);
    }

    public void noThanks()
    {
    }

    public void watchVideo()
    {
        // The rewarded-video buttons differ only in the value written to watchVideoCounter before
        // Show is called. Each one needs UpgradedTools.Instance and RewardedVideoManger.instance
        // to exist, or it throws.
        UpgradedTools.Instance.watchVideoCounter = 1;
        ConsoliAds.Instance.LoadRewarded(0);
        RewardedVideoManger.instance.Show();
    }

    public void watchVideoUpgradeTools()
    {
        ConsoliAds.Instance.LoadRewarded(0);
        UpgradedTools.Instance.watchVideoCounter = 2;
        RewardedVideoManger.instance.Show();
    }

    public void watchVideoUpgradeToolsHeadSurgery()
    {
        ConsoliAds.Instance.LoadRewarded(0);
        UpgradedTools.Instance.watchVideoCounter = 3;
        RewardedVideoManger.instance.Show();
    }

    public void watchVideoUpgradeToolsScarSurgery()
    {
        ConsoliAds.Instance.LoadRewarded(0);
        UpgradedTools.Instance.watchVideoCounter = 6;
        RewardedVideoManger.instance.Show();
    }

    public void congratsNext()
    {
    }

    public void watchVideoBoosters()
    {
        ConsoliAds.Instance.LoadRewarded(0);
        UpgradedTools.Instance.watchVideoCounter = 5;
        RewardedVideoManger.instance.Show();
    }

    /// <summary>
    /// For each tool whose PlayerPrefs key is 1, hides the lock and lock button at that tool's
    /// index and enables the tool's BoxCollider2D. The indices are Iodine 0, Scissor 1, Cutter 2,
    /// Clipper 3 and Stich 4. Tools whose key is not 1 are left unchanged, not relocked.
    /// </summary>
    public void lockUnlockTools()
    {
        if (NoseSurgery._instance != null)
        {
            if (PlayerPrefs.GetInt("Iodine") == 1)
            {
                NoseSurgery._instance.locks[0].SetActive(false);
                NoseSurgery._instance.locksButton[0].SetActive(false);
                NoseSurgery._instance.iodine2.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Scissor") == 1)
            {
                NoseSurgery._instance.locks[1].SetActive(false);
                NoseSurgery._instance.locksButton[1].SetActive(false);
                NoseSurgery._instance.scissor2.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Cutter") == 1)
            {
                NoseSurgery._instance.locks[2].SetActive(false);
                NoseSurgery._instance.locksButton[2].SetActive(false);
                NoseSurgery._instance.cutter2.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Clipper") == 1)
            {
                // Clipper unlocks two colliders, one for each clipper part, under a single lock
                // index.
                NoseSurgery._instance.locks[3].SetActive(false);
                NoseSurgery._instance.locksButton[3].SetActive(false);
                NoseSurgery._instance.clipperOne2.GetComponent<BoxCollider2D>().enabled = true;
                NoseSurgery._instance.clipperTwo2.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Stich") == 1)
            {
                NoseSurgery._instance.locks[4].SetActive(false);
                NoseSurgery._instance.locksButton[4].SetActive(false);
                NoseSurgery._instance.stitchesTool2.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (PlayerPrefs.GetInt("BoneCutter") == 1)
            {
            }
            if (PlayerPrefs.GetInt("Trimmer") == 1)
            {
            }
        }
    }

    /// <summary>
    /// Uses only locks, with no lock buttons. Machine takes index 2 here, where the nose surgery
    /// has Cutter.
    /// </summary>
    public void lockUnlockToolsScarSurgery()
    {
        if (ScarSurgery._instance != null)
        {
            if (PlayerPrefs.GetInt("Iodine") == 1)
            {
                ScarSurgery._instance.locks[0].SetActive(false);
                ScarSurgery._instance.iodine2.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Scissor") == 1)
            {
                ScarSurgery._instance.locks[1].SetActive(false);
                ScarSurgery._instance.scissor2.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Machine") == 1)
            {
                ScarSurgery._instance.locks[2].SetActive(false);
                ScarSurgery._instance.machine2.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

    /// <summary>
    /// The PlayerPrefs keys are shared with the other surgeries, so unlocking "Iodine" once opens
    /// it in each of them. Here Stich enables needle2 at index 3, and Trimmer uses index 4.
    /// </summary>
    public void lockUnlockToolsHeadSurgery()
    {
        if (HairTransplant._instance != null)
        {
            if (PlayerPrefs.GetInt("Iodine") == 1)
            {
                HairTransplant._instance.locks[0].SetActive(false);
                HairTransplant._instance.iodine2.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Scissor") == 1)
            {
                HairTransplant._instance.locks[1].SetActive(false);
                HairTransplant._instance.scissor2.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Cutter") == 1)
            {
                HairTransplant._instance.locks[2].SetActive(false);
                HairTransplant._instance.cutter2.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Stich") == 1)
            {
                HairTransplant._instance.locks[3].SetActive(false);
                HairTransplant._instance.needle2.GetComponent<BoxCollider2D>().enabled = true;
            }
            if (PlayerPrefs.GetInt("Trimmer") == 1)
            {
                HairTransplant._instance.locks[4].SetActive(false);
                HairTransplant._instance.trimmer2.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

    public void watchVideoSpecial()
    {
        ConsoliAds.Instance.LoadRewarded(0);
        UpgradedTools.Instance.watchVideoCounter = 4;
        RewardedVideoManger.instance.Show();
    }
}
