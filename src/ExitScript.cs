/*
 * Runs the back-key exit flow and the special-offer reward screen. Escape flips isCheck. Opening
 * the flow calls specialOffer, which shows the offer panel when a rewarded video is ready, or
 * otherwise an interstitial and the exit panel, and highlights the first locked tool. Closing it
 * hides the exit panel. watchVideoSpecialOffer sets watchVideoCounter to 4 before the video plays,
 * which is how RewardedVideoManger later grants that same tool. The static _instance lets the
 * other managers reach these panels.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class ExitScript : MonoBehaviour
{
    #region Public Fields

    public GameObject exitPanel;

    public GameObject noRewardedAvailable;

    public GameObject noRewardedAvailableMiniGame;

    /// <summary>
    /// Tracks whether the exit flow is open. no() clears it so that the next Escape opens the flow
    /// instead of closing it.
    /// </summary>
    public bool isCheck;

    public GameObject btn_sound;
    public GameObject specialOfferPanel;
    public GameObject[] upgradedToolImages;
    public GameObject[] congratsTools;
    public GameObject congratsPanel;
    public GameObject watchVideoButton;
    public GameObject congratsPanelInappMiniGame;
    #endregion

    #region Private Fields

    /// <summary>
    /// Set in Awake; if several copies exist, the one woken last is the one kept.
    /// </summary>
    public static ExitScript _instance;

    #endregion

    #region Mono

    private void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The flag is toggled first and the branch reads the new value. A press while closed
            // (false to true) opens the flow, and a press while open closes it.
            isCheck = !isCheck;
            if (isCheck)
            {

                btn_sound.GetComponent<AudioSource>().Play();

                if (exitPanel != null)
                {
                    specialOffer();
                }
            }
            else
            {
                btn_sound.GetComponent<AudioSource>().Play();

                if (exitPanel != null)
                {
                    exitPanel.SetActive(false);
                }
            }
        }
    }
    #endregion

    #region Private Methods

    public void yes()
    {
        btn_sound.GetComponent<AudioSource>().Play();

        if (exitPanel != null)
        {
            exitPanel.SetActive(false);
        }
        // The quit is reported as a failed progression event before Application.Quit is called.
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Game Quit.");
        Application.Quit();
    }

    public void no()
    {
        isCheck = false;
        btn_sound.GetComponent<AudioSource>().Play();

        if (exitPanel != null)
        {
            exitPanel.SetActive(false);
        }
    }
    private void specialOffer()
    {
        // Ad slot 0 decides the screen. With a video ready, the offer panel and its video button
        // appear. Without one, an interstitial plays and the plain exit panel shows with the video
        // button hidden.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            watchVideoButton.SetActive(true);
            specialOfferPanel.SetActive(true);
            Debug.Log("SPECIAL OFFER PANEL");
        }
        else
        {
            ConsoliAds.Instance.ShowInterstitial(0);
            watchVideoButton.SetActive(false);
            exitPanel.SetActive(true);
            Debug.Log("EXIT PANEL");
        }
        // Picks the first tool whose PlayerPrefs flag is not 1, in the order Iodine, Scissor,
        // Cutter, Clipper, Stich, Trimmer, Machine. It shows the image and congrats entry at that
        // index and hides every lower index. Example: with Iodine at 1 and Scissor at 0, index 1
        // shows and index 0 hides. The counter-4 branch of RewardedVideoManger.CompleteReward uses
        // the same order, so the tool shown is the one granted. If every flag is 1, nothing
        // changes.
        if (PlayerPrefs.GetInt("Iodine") != 1)
        {
            upgradedToolImages[0].SetActive(true);
            congratsTools[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Scissor") != 1)
        {
            upgradedToolImages[1].SetActive(true);
            upgradedToolImages[0].SetActive(false);
            congratsTools[1].SetActive(true);
            congratsTools[0].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Cutter") != 1)
        {
            upgradedToolImages[2].SetActive(true);
            upgradedToolImages[1].SetActive(false);
            upgradedToolImages[0].SetActive(false);
            congratsTools[2].SetActive(true);
            congratsTools[1].SetActive(false);
            congratsTools[0].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Clipper") != 1)
        {
            upgradedToolImages[3].SetActive(true);
            upgradedToolImages[2].SetActive(false);
            upgradedToolImages[1].SetActive(false);
            upgradedToolImages[0].SetActive(false);
            congratsTools[3].SetActive(true);
            congratsTools[2].SetActive(false);
            congratsTools[1].SetActive(false);
            congratsTools[0].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Stich") != 1)
        {
            upgradedToolImages[4].SetActive(true);
            upgradedToolImages[3].SetActive(false);
            upgradedToolImages[2].SetActive(false);
            upgradedToolImages[1].SetActive(false);
            upgradedToolImages[0].SetActive(false);
            congratsTools[4].SetActive(true);
            congratsTools[3].SetActive(false);
            congratsTools[2].SetActive(false);
            congratsTools[1].SetActive(false);
            congratsTools[0].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Trimmer") != 1)
        {
            upgradedToolImages[5].SetActive(true);
            upgradedToolImages[4].SetActive(false);
            upgradedToolImages[3].SetActive(false);
            upgradedToolImages[2].SetActive(false);
            upgradedToolImages[1].SetActive(false);
            upgradedToolImages[0].SetActive(false);
            congratsTools[5].SetActive(true);
            congratsTools[4].SetActive(false);
            congratsTools[3].SetActive(false);
            congratsTools[2].SetActive(false);
            congratsTools[1].SetActive(false);
            congratsTools[0].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Machine") != 1)
        {
            upgradedToolImages[6].SetActive(true);
            upgradedToolImages[5].SetActive(false);
            upgradedToolImages[4].SetActive(false);
            upgradedToolImages[3].SetActive(false);
            upgradedToolImages[2].SetActive(false);
            upgradedToolImages[1].SetActive(false);
            upgradedToolImages[0].SetActive(false);
            congratsTools[6].SetActive(true);
            congratsTools[5].SetActive(false);
            congratsTools[4].SetActive(false);
            congratsTools[3].SetActive(false);
            congratsTools[2].SetActive(false);
            congratsTools[1].SetActive(false);
            congratsTools[0].SetActive(false);
        }
    }
    public void watchVideoSpecialOffer()
    {
        // The counter is set before playback because CompleteReward reads it when the completion
        // event arrives. Availability is checked right after the load request, so a video still
        // loading counts as unavailable.
        ConsoliAds.Instance.LoadRewarded(0);
        UpgradedTools.Instance.watchVideoCounter = 4;
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            Debug.Log("YES VIDEO");
            RewardedVideoManger.instance.Show();
        }
        else
        {
            Debug.Log("NO VIDEO");
            noRewardedAvailable.SetActive(true);
            specialOfferPanel.SetActive(false);
        }
    }
    public void specialOfferCross()
    {
        // Declining the offer falls back to the same exit panel and interstitial used when no
        // video is ready.
        specialOfferPanel.SetActive(false);
        exitPanel.SetActive(true);
        ConsoliAds.Instance.ShowInterstitial(0);
    }
    public void noRewardedCross()
    {
        // While any surgery object is active, closing the no-video panel does nothing more. Only
        // outside a surgery does it show an interstitial and the exit panel.
        if (TimeManager._instance.nose.activeInHierarchy || TimeManager._instance.scar.activeInHierarchy ||
            TimeManager._instance.head.activeInHierarchy || TimeManager._instance.lips.activeInHierarchy)
        {

        }
        else
        {
            ConsoliAds.Instance.ShowInterstitial(0);
            exitPanel.SetActive(true);
        }
       
    }
    public void MiniHome()
    {
        // isBack is set first so it is already true when PopMenuToState runs.
        GameManager.Instance.isBack = true;
        MenuManager.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
    }
    public void rewardedCross()
    {
        // Closing the extra-time offer leaves the timer's fail outcome: TimeManager's rewarded
        // panel is swapped for its level-fail panel.
        TimeManager._instance.rewardedPanel.SetActive(false);
        TimeManager._instance.levelFailPanel.SetActive(true);
    }
    #endregion
}
