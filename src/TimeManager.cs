/*
 * Runs the surgery countdown and offers extra time when it runs out. StartTimeCourtine stores the
 * seconds and the Text to update, then starts the countdown by name so stopC can end it by name.
 * At zero, time freezes and either the rewarded extra-time panel or the level-fail panel with an
 * interstitial appears. watchVideo sets watchVideoCounter to 7, which
 * RewardedVideoManger.CompleteReward treats as the extra-time reward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Games.Helpers;
using GameAnalyticsSDK;

public class TimeManager : MonoBehaviour
{
    #region Public Fields

    public Text[] timeText;

    public GameObject timerHead;
    public GameObject timerNose;
    public GameObject timerScar;
    public GameObject timerLips;

    public int time;

    public static TimeManager _instance;

    public GameObject nose;
    public GameObject head;
    public GameObject lips;
    public GameObject scar;

    public GameObject rewardedPanel;

    public GameObject levelFailPanel;

    /// <summary>
    /// Checked by both countdowns on each tick. Setting it to true makes the loop exit with time
    /// left, which skips the fail outcome.
    /// </summary>
    public bool stop;
    #endregion

    #region Private Fields

    /// <summary>
    /// Seconds left in the running countdown, shared between StartTimeCourtine and the loop.
    /// </summary>
    private int t;
    private Text showText;
    #endregion

    #region Mono

    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    #endregion

    #region Private Methods

    public void stopC()
    {
        // TimeCoroutine is started by name, so stopping it by name ends it at once and the fail
        // branch is skipped.
        stop = true;
        StopCoroutine("TimeCoroutine");
    }

    public void StartTimeCourtine(int timee, Text s)
    {
        t = timee;

        if (PlayerPrefs.GetInt("Boost") == 1)
        {
            t = t;

        }

        showText = s;

        stop = false;

        StartCoroutine("TimeCoroutine");

    }

    public IEnumerator TimeCoroutine()
    {
        // Each tick decrements first, then displays, then waits one scaled second. Example: a
        // start of 3 shows 2, 1, 0 one second apart and fails one second after 0 shows. A start of
        // 0 or less skips the loop and fails at once. Because WaitForSeconds uses scaled time, a
        // timeScale of 0 pauses the count.
        while (t > 0 && !stop)
        {


            t -= 1;
            if (PlayerPrefs.GetInt("Boost") == 1)
            {
                showText.text = t.ToString();
            }
            else
            {
                showText.text = t.ToString();
            }

            yield return new WaitForSeconds(1);
        }

        if (t <= 0)
        {

            // The freeze holds the surgery until something resumes it; counter 7 in CompleteReward
            // sets the scale back to 1.
            Time.timeScale = 0;
            if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
            {
                rewardedPanel.SetActive(true);
            }
            else
            {
                levelFailPanel.SetActive(true);
                ConsoliAds.Instance.ShowInterstitial(1);
            }
            if (_instance.nose != null && nose.activeInHierarchy)
            {
                GameAnalytics.NewDesignEvent("UI_Navigation:NoseSurgery:GetMoreTimeRewardedPanel:Opened");
            }
            if (_instance.head != null && head.activeInHierarchy)
            {
                GameAnalytics.NewDesignEvent("UI_Navigation:HeadSurgery:GetMoreTimeRewardedPanel:Opened");
            }
            if (_instance.scar != null && scar.activeInHierarchy)
            {
                GameAnalytics.NewDesignEvent("UI_Navigation:ScarSurgery:GetMoreTimeRewardedPanel:Opened");
            }
            if (_instance.lips != null && lips.activeInHierarchy)
            {
                GameAnalytics.NewDesignEvent("UI_Navigation:LipsSurgery:GetMoreTimeRewardedPanel:Opened");
            }

            Debug.Log("LEVEL FAILED");
        }
    }

    /// <summary>
    /// This overload counts down its own copies of t and the text rather than the fields. It shares
    /// only the stop flag and only logs at zero.
    /// </summary>
    public IEnumerator TimeCoroutine(int t, Text showText)
    {
        while (t > 0 && !stop)
        {

            t -= 1;

            showText.text = t.ToString();
            yield return new WaitForSeconds(1);
        }

        if (t <= 0)
        {
            Debug.Log("LEVEL FAILED");
        }
    }

    public void watchVideo()
    {
        ConsoliAds.Instance.LoadRewarded(0);
        UpgradedTools.Instance.watchVideoCounter = 7;
        // Availability is checked right after the load request, so a video still loading shows the
        // no-video panel, which ExitScript.noRewardedCross closes.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            RewardedVideoManger.instance.Show();

        }
        else
        {
            ExitScript._instance.noRewardedAvailableMiniGame.SetActive(true);
        }
        if (_instance.nose != null && nose.activeInHierarchy)
        {
            GameAnalytics.NewDesignEvent("UI_Navigation:NoseSurgery:GetMoreTimeRewarded_Btn:Clicked");
        }
        if (_instance.head != null && head.activeInHierarchy)
        {
            GameAnalytics.NewDesignEvent("UI_Navigation:HeadSurgery:GetMoreTimeRewarded_Btn:Clicked");
        }
        if (_instance.scar != null && scar.activeInHierarchy)
        {
            GameAnalytics.NewDesignEvent("UI_Navigation:ScarSurgery:GetMoreTimeRewarded_Btn:Clicked");
        }
        if (_instance.lips != null && lips.activeInHierarchy)
        {
            GameAnalytics.NewDesignEvent("UI_Navigation:LipsSurgery:GetMoreTimeRewarded_Btn:Clicked");
        }
    }
    #endregion
}
