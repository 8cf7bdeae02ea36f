/*
 * Runs the lip filler level as a chain of timed steps. A coroutine draws the face marker, and
 * Invoke chains then return the marker, bring the tray and load the injection. Each of four
 * injection hits fades in one lip overlay, and counter records the returns to the tray and swaps
 * the bowl's liquid sprite. After the fourth return the towel phase wipes off the sweat, the tray
 * leaves and the report appears. Along the way it logs analytics, drives the TimeManager countdown
 * and, on Next, unlocks level three in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;

public class LipSurgery : BaseMenu
{
    public GameObject marker, markerOnFace, injection, uperLipOne, uperLipTwo, lowerLipOne,
        lowerLipTwo, liquid;
    public Sprite[] liquidSprite;
    public GameObject sweat;
    /// <summary>
    /// Number of finished injections, raised in BackToTray. Its values 1 to 4 pick the liquid
    /// sprite, and 4 ends the injection phase.
    /// </summary>
    public int counter;
    public GameObject towel,tray,containerBack,containerFront,character;
    public GameObject characterExpression;
    public GameObject lipsPointer,headPointer;
    public GameObject report;
    public GameObject backButton;

    public Text activityText;
    /// <summary>
    /// Countdown length in seconds, handed to TimeManager when the objective is dismissed. The
    /// default is 90 unless set in the inspector.
    /// </summary>
    public int activtiTime = 90;
    public GameObject timeHolder;
    public GameObject objectivePanel;
    /// <summary>
    /// Set in Awake, so other objects can reach this level before their own Start runs.
    /// </summary>
    public static LipSurgery _instance;

    // Use this for initialization
    void Start ()
    {
            // A saved Boost flag of 1 hides the lips booster button, while the booster object
            // below is shown either way.
            if (PlayerPrefs.GetInt("Boost") == 1)
            {
                watchVideoButtonHolder._instance.boosterBtnLips.SetActive(false);
            }

            watchVideoButtonHolder._instance.boosterLips.SetActive(true);
        // Registering this object lets boosterWatchVideoButton check whether the lips level is the
        // active one.
        TimeManager._instance.lips = this.gameObject;
        timeHolder.SetActive(true);
        objectivePanel.SetActive(true);

        GA_Analytics.LogScreen("LipSurgery");

        // Records level 2 as the current one and starts its analytics session;
        // BackToLevelSelection closes the session with the same number.
        PlayerPrefs.SetInt("currentLevel", 2);
        GA_Analytics.GamePlayStart(2);
        SoundManager.Instance.StopBgSound();
        SoundManager.Instance.PlayBackGround((int)SoundManager.BgSound.GamePlay);
        // Arms the back handling; LevelBack clears this flag on its first use.
        GameManager.Instance.isBack = true;
        counter = 0;
        lipsPointer.SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Awake()
    {
        _instance = this;
         // Fades the sweat and the four lip overlays to transparent almost at once, so they start
         // hidden and can be faded in later. The true argument makes the fade ignore time scale.
         sweat.GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, true);

        uperLipOne.GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, true);
        uperLipTwo.GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, true);
        lowerLipOne.GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, true);
        lowerLipTwo.GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, true);
    }
    public void MarkerAnimationRun()
    {
        StartCoroutine(MarkOnFaceAppear());
    }
    /// <summary>
    /// Fills the marker line in tenths from 0.1 to 1, with one marker sound per step. The waits add
    /// up to about 4.3 seconds (0.5 + 0.2 + six of 0.4 + 0.45 + 0.4 + 0.35). It then stops the
    /// marker animation, rotates the pen back, and half a second later returns it to the tray.
    /// </summary>
    IEnumerator MarkOnFaceAppear()
    {
       SoundManager.Instance.PlayOneShots(SoundManager.Instance.markerSound);
        yield return new WaitForSeconds(0.5f);
        markerOnFace.GetComponent<Image>().fillAmount = 0.1f;
        marker.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.markerSound);
        yield return new WaitForSeconds(0.4f);
        markerOnFace.GetComponent<Image>().fillAmount = 0.2f;
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.markerSound);
        yield return new WaitForSeconds(0.4f);
        markerOnFace.GetComponent<Image>().fillAmount = 0.3f;
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.markerSound);
        yield return new WaitForSeconds(0.4f);
        markerOnFace.GetComponent<Image>().fillAmount = 0.4f;
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.markerSound);
        yield return new WaitForSeconds(0.4f);
        markerOnFace.GetComponent<Image>().fillAmount = 0.5f;
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.markerSound);
        yield return new WaitForSeconds(0.4f);
        markerOnFace.GetComponent<Image>().fillAmount = 0.6f;
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.markerSound);
        yield return new WaitForSeconds(0.4f);
        markerOnFace.GetComponent<Image>().fillAmount = 0.7f;
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.markerSound);
        yield return new WaitForSeconds(0.45f);
        markerOnFace.GetComponent<Image>().fillAmount = 0.8f;
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.markerSound);
        yield return new WaitForSeconds(0.4f);
        markerOnFace.GetComponent<Image>().fillAmount = 0.9f;
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.markerSound);
        yield return new WaitForSeconds(0.35f);
        markerOnFace.GetComponent<Image>().fillAmount = 1f;
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.markerSound);
        marker.GetComponent<Animator>().enabled = false;
        marker.GetComponent<TweenRotation>().PlayReverse();
        Invoke("MarkerBackToTray", 0.5f);
    }
    public void MarkerBackToTray()
    {
        CancelInvoke("MarkerBackToTray");
        // The second TweenPosition starts from wherever the marker is now, so the return move does
        // not jump. The marker needs at least two such components, in that order.
        marker.GetComponents<TweenPosition>()[1].from=marker.transform.localPosition;
        marker.GetComponents<TweenPosition>()[1].ResetAndPlay();
        Invoke("TrayBackWithMarker", 1.5f);
    }
    public void TrayBackWithMarker()
    {
        CancelInvoke("TrayBackWithMarker");
        tray.GetComponent<TweenPosition>().PlayReverse();
        // The tray leaves, and after 1.5 seconds it comes back loaded with the injection instead
        // of the marker.
        Invoke("TrayReadyWithInjection", 1.5f);
    }
    public void TrayReadyWithInjection()
    {
        CancelInvoke("TrayReadyWithInjection");
        marker.SetActive(false);
        containerFront.SetActive(true);
        containerBack.SetActive(true);
        injection.SetActive(true);
        lipsPointer.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Each of the four hit methods plays the needle animation, fades one lip overlay in over 2
    /// seconds, and sends the syringe back to the bowl after 3 seconds.
    /// </summary>
    public void OnInjectionHit()
    {
        injection.GetComponents<SpriteAnimation>()[0].enabled = true;
        uperLipOne.GetComponent<Image>().CrossFadeAlpha(1f, 2f, true);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.injectionSound);
        Invoke("BackToBowl", 3.0f);
    }
    public void OnInjectionOneHit()
    {
        injection.GetComponents<SpriteAnimation>()[0].enabled = true;
        uperLipTwo.GetComponent<Image>().CrossFadeAlpha(1f, 2f, true);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.injectionSound);
        Invoke("BackToBowl", 3.0f);
    }
    public void OnInjectionTwoHit()
    {
        injection.GetComponents<SpriteAnimation>()[0].enabled = true;
        lowerLipOne.GetComponent<Image>().CrossFadeAlpha(1f, 2f, true);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.injectionSound);
        Invoke("BackToBowl", 3.0f);
    }
    public void OnInjectionThreeHit()
    {
        injection.GetComponents<SpriteAnimation>()[0].enabled = true;
        lowerLipTwo.GetComponent<Image>().CrossFadeAlpha(1f, 2f, true);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.injectionSound);
        Invoke("BackToBowl", 3.0f);
    }
    public void BackToBowl()
    {
        CancelInvoke("BackToBowl");
        characterExpression.SetActive(true);
        // The third TweenPosition moves the syringe from its current spot to the bowl. The counter
        // is not advanced until BackToTray runs 3 seconds later.
        injection.GetComponents<TweenPosition>()[2].from = injection.transform.localPosition;
        injection.GetComponents<TweenPosition>()[2].ResetAndPlay();
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.iodineSound);
        Invoke("BackToTray", 3.0f);
    }
    /// <summary>
    /// Hides the pain expression shown in BackToBowl and replays the second sprite animation from
    /// its first frame.
    /// </summary>
    public void InjectionEmptyToTray()
    {
        characterExpression.SetActive(false);
        injection.GetComponents<SpriteAnimation>()[1].ResetToBeginning();
        injection.GetComponents<SpriteAnimation>()[1].enabled = true;

    }
    public void BackToTray()
    {
        CancelInvoke("BackToTray");
        // Maps the count of returns to liquidSprite[counter - 1]. For example, the second return
        // shows liquidSprite[1], so the array needs at least four entries. Counts above 4 leave
        // the sprite unchanged.
        counter += 1;
        if (counter == 1)
        {
            liquid.GetComponent<Image>().sprite = liquidSprite[0];
            liquid.GetComponent<Image>().SetNativeSize();
        }
        if (counter == 2)
        {
            liquid.GetComponent<Image>().sprite = liquidSprite[1];
            liquid.GetComponent<Image>().SetNativeSize();
        }
        if (counter == 3)
        {
            liquid.GetComponent<Image>().sprite = liquidSprite[2];
            liquid.GetComponent<Image>().SetNativeSize();
        }
        if (counter == 4)
        {
            liquid.GetComponent<Image>().sprite = liquidSprite[3];
            liquid.GetComponent<Image>().SetNativeSize();
        }
        // The fourth TweenPosition carries the syringe from its current spot back to the tray.
        injection.GetComponents<TweenPosition>()[3].from = injection.transform.localPosition;
        injection.GetComponents<TweenPosition>()[3].ResetAndPlay();
    }
    public void InjectionReadyToWorkAgain()
    {
        // Below four injections, dragging, the hit collider and the first needle animation are
        // re-armed for the next lip part. At four, the injection phase ends instead.
        if (counter != 4)
        {
            injection.GetComponent<BoxCollider2D>().enabled = true;
            injection.GetComponent<ToolController>().enabled = true;
            injection.GetComponent<UIDragObject>().enabled = true;
            injection.GetComponents<SpriteAnimation>()[0].ResetToBeginning();
            lipsPointer.SetActive(true);
        }
        else
        {
            // Sweat fades in over 1.1 seconds, and the tray leaves and returns 1.5 seconds later
            // with the towel in place of the syringe.
            sweat.GetComponent<Image>().CrossFadeAlpha(1f, 1.1f, true);

            markerOnFace.SetActive(false);
            lipsPointer.SetActive(false);
            tray.GetComponent<TweenPosition>().PlayReverse();
            Invoke("ResetTrayWithTowel", 1.5f);
        }
    }

    public void ResetTrayWithTowel()
    {
        CancelInvoke("ResetTrayWithTowel");
        injection.SetActive(false);
        containerFront.SetActive(false);
        containerBack.SetActive(false);
        towel.SetActive(true);
        headPointer.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }
    /// <summary>
    /// Plays seven rubbing sounds half a second apart, about 3 seconds in all, which fits inside
    /// the 3.4 second wipe.
    /// </summary>
    IEnumerator TowelSound()
    {
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.towelRubbing);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.towelRubbing);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.towelRubbing);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.towelRubbing);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.towelRubbing);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.towelRubbing);
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.towelRubbing);
    }
    public void TowelRotate()
    {
        towel.GetComponents<TweenRotation>()[0].PlayForward();
        // The sweat fade lasts 3.4 seconds, the same delay as the StopTowelRotation call below, so
        // the sweat is gone when the towel stops.
        sweat.GetComponent<Image>().CrossFadeAlpha(0f, 3.4f, true); 
        StartCoroutine(TowelSound());
        Invoke("StopTowelRotation", 3.4f);
    }
    public void StopTowelRotation()
    {
        CancelInvoke("StopTowelRotation");
        // GetComponent returns the first TweenRotation, the same one started in TowelRotate. The
        // towel then moves away from its current position using its second TweenPosition.
        towel.GetComponent<TweenRotation>().enabled = false;
        towel.GetComponents<TweenPosition>()[1].from = towel.transform.localPosition;
        towel.GetComponents<TweenPosition>()[1].ResetAndPlay();
    }
    public void TrayReturnWithTowel()
    {
        tray.GetComponent<TweenPosition>().PlayReverse();
        // After the tray leaves, the report is shown 2 seconds later.
        Invoke("BackToLevelSelection", 2f);
        
    }
    /// <summary>
    /// Despite its name, this stays on the lips menu. It ends the analytics session, stops the
    /// timer, hides the booster and purchase buttons, and shows the report.
    /// </summary>
    public void BackToLevelSelection()
    {
        CancelInvoke("BackToLevelSelection");

        GA_Analytics.GamePlayComplete(2);
        TimeManager._instance.stopC();
        TimeManager._instance.timerLips.SetActive(false);
        watchVideoButtonHolder._instance.boosterBtnLips.SetActive(false);
        watchVideoButtonHolder._instance.inAppButton.SetActive(false);
        report.SetActive(true);
        backButton.SetActive(false);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button1);
    }
    public void OnNextButtonPress()
    {
        watchVideoButtonHolder._instance.inAppButton.SetActive(true);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button3);
        // Setting levelThree to 1 is what LevelSelectionScene and PopUpHost read on their next
        // Start. Save writes it to disk at once.
        PlayerPrefs.SetInt("levelThree", 1);
        PlayerPrefs.Save();
        MenuManager.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
    }
    public override void OnBackBtnPress()
    {
        TimeManager._instance.timerLips.SetActive(false);
        watchVideoButtonHolder._instance.boosterBtnLips.SetActive(false);
        watchVideoButtonHolder._instance.inAppButton.SetActive(false);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.button1);
        // The quit prompt is pushed only while the report is hidden; once the report shows, back
        // just hides the timer and buttons.
        if (!report.activeSelf)
        {
            MenuManager.Instance.PushMenu(GameManager.GameState.QuitPopUp);
        }        
    }
    public void LevelBack()
    {
        // Start sets isBack to true, and the first press clears it, so repeated presses push the
        // quit prompt only once.
        if (GameManager.Instance.isBack)
        {
            GameManager.Instance.isBack = false;
            OnBackBtnPress();
        }
    }
    public void OnDisable()
    {
        // Runs whenever this menu is disabled, so the timer display and the lips booster are
        // hidden and the countdown stops on any exit.
        timeHolder.SetActive(false);
        watchVideoButtonHolder._instance.boosterLips.SetActive(false);
        TimeManager._instance.stopC();
    }
    public void ObjectiveDismiss()
    {
        // The countdown starts only after the objective panel is dismissed, and writes its time
        // into activityText.
        TimeManager._instance.StartTimeCourtine(activtiTime, activityText);
    }
    public void boosterWatchVideoButton()
    {
        // When a rewarded video is ready, the booster panel opens; the analytics events are logged
        // only if the lips object is active. Otherwise the no video panel is shown.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            if (TimeManager._instance.lips != null)
            {
                if (TimeManager._instance.lips.activeInHierarchy == true)
                {
                    GameAnalytics.NewDesignEvent("UI_Navigation:LipsSurgery:Booster_Btn:Clicked");
                    GameAnalytics.NewDesignEvent("UI_Navigation:LipsSurgery:BoosterPanel:Opened");
                }
            }            
            watchVideoButtonHolder._instance.watchVideoBoosterButton.SetActive(true);
            watchVideoButtonHolder._instance.watchVideoBoosterPanel.SetActive(true);
        }
        else
        {
            GameAnalytics.NewDesignEvent("UI_Navigation:LipsSurgery:Booster_Btn:Clicked");
            GameAnalytics.NewDesignEvent("UI_Navigation:LipsSurgery:NoRewardedVideoAvailablePanel:Opened");
            watchVideoButtonHolder._instance.watchVideoBoosterButton.SetActive(false);
            watchVideoButtonHolder._instance.noRewardedPanel.SetActive(true);
        }
    }
}
