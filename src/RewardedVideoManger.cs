/*
 * Plays rewarded videos from ad slot 0 and grants a reward when the ad library reports completion.
 * Callers set UpgradedTools.Instance.watchVideoCounter before calling Show, and CompleteReward
 * branches on that value. Value 10 unlocks mini-game levels. Values 2, 6 and 3 upgrade the active
 * tool in the nose, scar or hair surgery. Value 5 turns on the boost, 7 adds time to the running
 * surgery, and 4 grants the next locked tool from ExitScript's offer. The handler is subscribed in
 * OnEnable and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
public class RewardedVideoManger : MonoBehaviour
{
    #region Public Fields

    /// <summary>
    /// Assigned in OnEnable, so the most recently enabled copy is the one that ExitScript and
    /// TimeManager call.
    /// </summary>
    public static RewardedVideoManger instance;

    public GameObject RewardPanel;

    /// <summary>
    /// Cleared in Start and set to true when OnNo dismisses the reward panel.
    /// </summary>
    public bool RVshown;

    public MiniGameOne OneGame;

    public MiniGameTwo TwoGame;

    #endregion

    /// <summary>
    /// Selects the path in the counter-10 branches. 0 means the MiniGameOne level-three unlock; any
    /// other value takes the MiniGameTwo path driven by the MiniGameTwoCounter preference.
    /// </summary>
    public int id;
    /// <summary>
    /// Cached in Start and used by CompleteReward for the upgraded sprites.
    /// </summary>
    UpgradedTools ut;
    #region Private Fields



    #endregion
    private void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable. Without that pairing, each enable would add
        // another handler, and one completed video would grant its reward more than once.
        ConsoliAds.onRewardedVideoAdCompletedEvent += CompleteReward;
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        RVshown = false;
        ut = UpgradedTools.Instance;
        // Requests slot 0 at startup; CompleteReward requests it again after every reward.
        ConsoliAds.Instance.LoadRewarded(0);
    }
    // Update is called once per frame
    void Update()
    {

    }
    public bool IsLoaded()
    {
        Debug.Log(ConsoliAds.Instance.IsRewardedVideoAvailable(0));
        return true;
    }
    public void ShowPanel()
    {
        RewardPanel.SetActive(true);
        // Freezes scaled time while the panel is open; OnNo sets it back to 1.
        Time.timeScale = 0f;
    }
    public void Show()
    {
        
            // Analytics for the unlock offer are logged here at accept time, using the same
            // branches CompleteReward uses for the matching completion event. MiniGameTwoCounter
            // is read before CompleteReward increments it, so 0 reports the level-two offer and
            // any other value reports the level-four one.
            if (UpgradedTools.Instance.watchVideoCounter == 10)
            {
                if (id == 0)
                {
                    GA_Analytics.LogEvent("Level3UnlockGame", "RewardAdOffer_Accept", 0);
                }
                else
                {
                    if(PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
                    {
                    GA_Analytics.LogEvent("Level2UnlockGame", "RewardAdOffer_Accept", 0);
                    }
                    else
                {
                    GA_Analytics.LogEvent("Level4UnlockGame", "RewardAdOffer_Accept", 0);
                }
            }
            }
            Debug.Log("Before");
            Debug.Log(ConsoliAds.Instance.IsRewardedVideoAvailable(0));
            // The video is requested even when slot 0 reports nothing available. The reward then
            // arrives only through the completion event.
            ConsoliAds.Instance.ShowRewardedVideo(0);
            Debug.Log("After");
        
    }
    public void CompleteReward()
    {
        // For counter 10, id 0 unlocks the level-three surgery and shows MiniGameOne's
        // congratulations. Otherwise MiniGameTwoCounter is incremented and saved, and its new
        // value picks the unlock. Example: a stored 0 becomes 1 and sets levelTwoSurgery; a stored
        // 1 becomes 2 and sets levelFourSurgery; higher values set neither flag.
        if (UpgradedTools.Instance.watchVideoCounter == 10)
        {
            if (id == 0)
            {


                MenuManager.Instance.PushMenu(GameManager.GameState.LevelSelectionScene);
                PlayerPrefs.SetInt("levelThreeSurgery", 1);
                PlayerPrefs.Save();
                OneGame.OnCongratulationPopAppear();
                GA_Analytics.LogEvent("Level3UnlockGame", "RewardAdComplete", 0);
               
            }
            else
            {
                if(PlayerPrefs.GetInt("MiniGameTwoCounter") == 0)
                {
                    GA_Analytics.LogEvent("Level2UnlockGame", "RewardAdComplete", 0);
                }
                else
                {
                    GA_Analytics.LogEvent("Level4UnlockGame", "RewardAdComplete", 0);
                }
                PlayerPrefs.SetInt("MiniGameTwoCounter", PlayerPrefs.GetInt("MiniGameTwoCounter") + 1);
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("MiniGameTwoCounter") == 1)
                {
                    PlayerPrefs.SetInt("levelTwoSurgery", 1);
                }
                if (PlayerPrefs.GetInt("MiniGameTwoCounter") == 2)
                {
                    PlayerPrefs.SetInt("levelFourSurgery", 1);
                }
                
                PlayerPrefs.Save();
                MenuManager.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
            }
        }
        // Counter 2 upgrades the first tool found active, checking nose-surgery iodine, scissor,
        // cutter, clipper and stitches, then the hair-transplant trimmer. Only that tool's sprite
        // and PlayerPrefs flag change. lockUnlockTools runs again after the chain, so tool states
        // refresh even when no tool matched.
        if (UpgradedTools.Instance.watchVideoCounter == 2)
        {
            if (NoseSurgery._instance.iodine2.activeInHierarchy)
            {
                NoseSurgery._instance.iodine2.GetComponent<Image>().sprite = ut.iodine;
                NoseSurgery._instance.iodineSprite2 = ut.iodineSlanted;
                NoseSurgery._instance.iodineRevertSprite2 = ut.iodine;
                PlayerPrefs.SetInt("Iodine", 1);
                UiHandler._instance.lockUnlockTools();
            }
            else if (NoseSurgery._instance.scissor2.activeInHierarchy)
            {
                NoseSurgery._instance.scissor2.GetComponent<Image>().sprite = ut.scissor;
                PlayerPrefs.SetInt("Scissor", 1);
                UiHandler._instance.lockUnlockTools();
            }
            else if (NoseSurgery._instance.cutter2.activeInHierarchy)
            {
                NoseSurgery._instance.cutter2.GetComponent<Image>().sprite = ut.cutter;
                PlayerPrefs.SetInt("Cutter", 1);
                UiHandler._instance.lockUnlockTools();
            }
            else if (NoseSurgery._instance.clipperOne2.activeInHierarchy)
            {
                NoseSurgery._instance.clipperOne2.GetComponent<Image>().sprite = ut.clipper1;
                NoseSurgery._instance.clipperTwo2.GetComponent<Image>().sprite = ut.clipper2;
                NoseSurgery._instance.clipper.GetComponent<Image>().sprite = ut.clip;
                PlayerPrefs.SetInt("Clipper", 1);
                UiHandler._instance.lockUnlockTools();
            }

            else if (NoseSurgery._instance.stitchesTool2.activeInHierarchy)
            {
                NoseSurgery._instance.stitchesTool2.GetComponent<Image>().sprite = ut.needle;
                PlayerPrefs.SetInt("Stich", 1);
                UiHandler._instance.lockUnlockTools();

            }
            else if (HairTransplant._instance.trimmer.activeInHierarchy)
            {
                HairTransplant._instance.trimmer.GetComponent<Image>().sprite = ut.trimmer;
                PlayerPrefs.SetInt("Trimmer", 1);
                UiHandler._instance.lockUnlockTools();

            }

            UiHandler._instance.lockUnlockTools();
        }
        else if (UpgradedTools.Instance.watchVideoCounter == 5)
        {
            // Counter 5 stores the boost flag, hides the booster button in all four surgeries and
            // resumes scaled time.
            PlayerPrefs.SetInt("Boost", 1);
            watchVideoButtonHolder._instance.boosterBtnHead.SetActive(false);
            watchVideoButtonHolder._instance.boosterBtnLips.SetActive(false);
            watchVideoButtonHolder._instance.boosterBtnNose.SetActive(false);
            watchVideoButtonHolder._instance.boosterBtnScar.SetActive(false);
            Time.timeScale = 1;

        }
        // A new chain starts here, so counters 6, 3, 7 and 4 are tested separately from the 2 and
        // 5 chain above. Each value still matches at most one branch.
        if (UpgradedTools.Instance.watchVideoCounter == 6)
        {
            if (ScarSurgery._instance.iodine2.activeInHierarchy)
            {
                ScarSurgery._instance.iodine2.GetComponent<Image>().sprite = ut.iodine;
                PlayerPrefs.SetInt("Iodine", 1);
                UiHandler._instance.lockUnlockToolsScarSurgery();
            }
            else if (ScarSurgery._instance.scissor2.activeInHierarchy)
            {
                ScarSurgery._instance.scissor2.GetComponent<Image>().sprite = ut.scissor;
                PlayerPrefs.SetInt("Scissor", 1);
                UiHandler._instance.lockUnlockToolsScarSurgery();
            }
            else if (ScarSurgery._instance.machine2.activeInHierarchy)
            {
                ScarSurgery._instance.machine2.GetComponent<Image>().sprite = ut.machine;
                PlayerPrefs.SetInt("Machine", 1);
                UiHandler._instance.lockUnlockToolsScarSurgery();
            }
            UiHandler._instance.lockUnlockToolsScarSurgery();
        }
        else if (UpgradedTools.Instance.watchVideoCounter == 3)
        {
            // Counter 3 does for the hair transplant what counter 2 does for the nose. As in the
            // nose iodine branch, it also replaces the iodine's alternate sprites.
            if (HairTransplant._instance.iodine2.activeInHierarchy)
            {
                HairTransplant._instance.iodine2.GetComponent<Image>().sprite = ut.iodine;
                HairTransplant._instance.iodineSprite2 = ut.iodineSlanted;
                HairTransplant._instance.iodineSpriteDefault2 = ut.iodine;
                PlayerPrefs.SetInt("Iodine", 1);
                UiHandler._instance.lockUnlockToolsHeadSurgery();
            }
            else if (HairTransplant._instance.scissor2.activeInHierarchy)
            {
                HairTransplant._instance.scissor2.GetComponent<Image>().sprite = ut.scissor;
                PlayerPrefs.SetInt("Scissor", 1);
                UiHandler._instance.lockUnlockToolsHeadSurgery();
            }
            else if (HairTransplant._instance.cutter2.activeInHierarchy)
            {
                HairTransplant._instance.cutter2.GetComponent<Image>().sprite = ut.cutter;
                PlayerPrefs.SetInt("Cutter", 1);
                UiHandler._instance.lockUnlockToolsHeadSurgery();
            }
            else if (HairTransplant._instance.needle2.activeInHierarchy)
            {
                HairTransplant._instance.needle2.GetComponent<Image>().sprite = ut.needle;
                PlayerPrefs.SetInt("Stich", 1);
                UiHandler._instance.lockUnlockToolsHeadSurgery();
            }
            else if (HairTransplant._instance.trimmer2.activeInHierarchy)
            {
                HairTransplant._instance.trimmer2.GetComponent<Image>().sprite = ut.trimmer;
                PlayerPrefs.SetInt("Trimmer", 1);
                UiHandler._instance.lockUnlockToolsHeadSurgery();
            }
            UiHandler._instance.lockUnlockToolsHeadSurgery();
        }
        else if (UpgradedTools.Instance.watchVideoCounter == 7)
        {
            // Counter 7, set by TimeManager.watchVideo, resumes the time frozen when the timer ran
            // out and hides the extra-time panel. Each active surgery then gets activtiTime 30 and
            // a call to ObjectiveDismiss. Each object is null-checked because a scene may lack
            // some of the four.
            Time.timeScale = 1;
            TimeManager._instance.rewardedPanel.SetActive(false);
            if (TimeManager._instance.nose != null && TimeManager._instance.nose.activeInHierarchy)
            {
                Debug.Log("checking active");
                NoseSurgery._instance.activtiTime = 30;
                NoseSurgery._instance.ObjectiveDismiss();
            }
            if (TimeManager._instance.head != null && TimeManager._instance.head.activeInHierarchy)
            {
                HairTransplant._instance.activtiTime = 30;
                HairTransplant._instance.ObjectiveDismiss();
            }
            if (TimeManager._instance.lips != null && TimeManager._instance.lips.activeInHierarchy)
            {
                LipSurgery._instance.activtiTime = 30;
                LipSurgery._instance.ObjectiveDismiss();
            }
            if (TimeManager._instance.scar != null && TimeManager._instance.scar.activeInHierarchy)
            {
                ScarSurgery._instance.activtiTime = 30;
                ScarSurgery._instance.ObjectiveDismiss();
            }
        }
        else if (UpgradedTools.Instance.watchVideoCounter == 4)
        {
            // Counter 4 sets the flag of the first tool not yet at 1, in the order
            // ExitScript.specialOffer used to pick the image, so the congratulations match the
            // tool granted. Example: with Iodine and Scissor at 1 and Cutter at 0, only Cutter is
            // set.
            if (PlayerPrefs.GetInt("Iodine") != 1)
            {
                PlayerPrefs.SetInt("Iodine", 1);

            }
            else if (PlayerPrefs.GetInt("Scissor") != 1)
            {
                PlayerPrefs.SetInt("Scissor", 1);

            }
            else if (PlayerPrefs.GetInt("Cutter") != 1)
            {
                PlayerPrefs.SetInt("Cutter", 1);

            }
            else if (PlayerPrefs.GetInt("Clipper") != 1)
            {
                PlayerPrefs.SetInt("Clipper", 1);

            }
            else if (PlayerPrefs.GetInt("Stich") != 1)
            {
                PlayerPrefs.SetInt("Stich", 1);

            }
            else if (PlayerPrefs.GetInt("Trimmer") != 1)
            {
                PlayerPrefs.SetInt("Trimmer", 1);
            }
            else if (PlayerPrefs.GetInt("Machine") != 1)
            {
                PlayerPrefs.SetInt("Machine", 1);
            }
            ExitScript._instance.congratsPanel.SetActive(true);
            ExitScript._instance.specialOfferPanel.SetActive(false);
        }
       
        // Requests the next slot-0 video after every completion, whatever counter value was
        // handled.
        ConsoliAds.Instance.LoadRewarded(0);

    }

    public void OnNo()
    {
        // Declining restores normal time, undoing the freeze from ShowPanel.
        RewardPanel.SetActive(false);
        Time.timeScale = 1;
        RVshown = true;
    }
    private void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= CompleteReward;

    }
}
