/*
 * Runs a scripted nose-surgery minigame as one chain of timed steps: each stage slides the tray in
 * with the next tool, plays that tool's tweens, slides the tray back out, and uses Invoke to ready
 * the next stage (marker, iodine, scissors, injection, cutter, clippers, stitches). Most tools
 * come in two variants, and int index fields set by small setter methods decide which variant's
 * tweens play. The clipper stage pushes a zoom menu, and Update polls a GameManager flag to resume
 * once it returns. The session starts when ObjectiveDismiss starts the timer, and it ends in
 * BackToLevelSelection, which shows the report, may show an interstitial, and may prompt for a
 * rating.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using GameAnalyticsSDK;

/// <summary>
/// Menu with a static _instance that Awake sets, so the last NoseSurgery to wake is the one other
/// code reaches through it.
/// </summary>
public class NoseSurgery : BaseMenu
{
    public GameObject oxygen;
    public GameObject eyeBlink;
    public GameObject oxygenMask;
    public GameObject tray;
    public GameObject marker;
    public GameObject markerDots;
    public GameObject iodine;
    public Sprite iodineSprite;
    public Sprite iodineRevertSprite;
    public GameObject iodineOnFace;
    public GameObject iodineSpill;
    public GameObject iodine2;
    public Sprite iodineSprite2;
    public Sprite iodineRevertSprite2;
    public GameObject iodineSpill2;
    public GameObject scissor;
    public GameObject scissor2;
    public GameObject injection;
    public GameObject cap;
    public GameObject cutter;
    public GameObject cut;
    public GameObject cutter2;
    public GameObject clipperOne;
    public GameObject clipperTwo;
    public GameObject clipperCut;
    public GameObject clipperOne2;
    public GameObject clipperTwo2;
    public Sprite zoomClipperCut;
    public GameObject stitches;
    public GameObject stitchesTool;
    public GameObject stitchesTool2;
    public GameObject noseHit;
    public GameObject pointedHand;
    public GameObject report;
    public GameObject backButton;
    /// <summary>
    /// Latched to true by PlayXrayPointSound and reset to false in Start; the latch is never
    /// cleared in between.
    /// </summary>
    bool CheckPointSound;
    /// <summary>
    /// Once TrayReturnWithInjection sets this to true, EyeBlinkIn leaves eyeBlink active and no
    /// longer schedules EyeyBlinkOut, which ends the idle blink loop.
    /// </summary>
    bool eyes;
    /// <summary>
    /// Variant selectors for iodine, scissor, cutter, clipper and needle: 1 picks the first tool
    /// object and any other value picks the "2" object; the set...Index methods write 2 and the
    /// ...1Index methods write 1, and Start does not reset them.
    /// </summary>
    private int checkIindex = 1;
    private int checkScissorindex = 1;
    private int checkCutterindex = 1;
    private int checkClipperindex = 1;
    private int checkNeedleindex = 1;
    public GameObject clipper;
    public GameObject[] locks;
	public GameObject[] locksButton;
	public static NoseSurgery _instance;

    /// <summary>
    /// Raised by clippers(); the stretch is scheduled only when it equals exactly 2, and it is
    /// never reset, so a third call does nothing.
    /// </summary>
    private int clipperCount = 0;
    public Text activityText;
    /// <summary>
    /// Passed with activityText to TimeManager.StartTimeCourtine when the objective panel is
    /// dismissed.
    /// </summary>
    public int activtiTime = 120;
    public GameObject timeHolder;
    public GameObject ObjectivePanel;
    void Awake()
    {
        _instance = this;
        // Starts the face stain at zero alpha so IodineOnFace can fade it up to 1; ignoreTimeScale
        // true keeps the fade running even while timeScale is 0.
        iodineOnFace.GetComponent<Image>().CrossFadeAlpha(0, 0.1f, true);
    }
	// Use this for initialization
	void Start () 
    {
        if (PlayerPrefs.GetInt("Boost") == 1)
        {
            watchVideoButtonHolder._instance.boosterBtnNose.SetActive(false);
        }
			TimeManager._instance.nose = this.gameObject;
        timeHolder.SetActive(true);
        ObjectivePanel.SetActive(true);
        UiHandler._instance.lockUnlockTools();
        watchVideoButtonHolder._instance.boosterNose.SetActive(true);
        CheckPointSound = false;
        // Clears both clipper flags that checkCliperOneAndTwo needs, and re-arms isBack so
        // LevelBack can fire once.
        Singleton<GameManager>.Instance.isClipperOne = false;
        Singleton<GameManager>.Instance.isClipperTwo = false;
        Singleton<GameManager>.Instance.isBack = true;

        // First idle blink after 5s; EyeBlinkIn and EyeyBlinkOut then call each other, so eyeBlink
        // shows for 0.5s in every 5.5s until eyes becomes true or EyeBlinkOn cancels them.
        Invoke("EyeBlinkIn", 5f);
	}

    // Update is called once per frame
    void Update()
    {
        // The flag is cleared at once so this block runs once per return from the zoom menu; it
        // swaps in the zoomed clipper-cut sprite, hides cut and markerDots, re-enables the nose
        // collider that NoseSurgery_Zoom disabled, and retracts the clippers 1.5s later.
        if (Singleton<GameManager>.Instance != null && Singleton<GameManager>.Instance.isBackFromNoseSurgeryZoom)
        {
            Singleton<GameManager>.Instance.isBackFromNoseSurgeryZoom = false;
            clipperCut.GetComponent<Image>().sprite = zoomClipperCut;
            clipperCut.GetComponent<Image>().SetNativeSize();
            cut.SetActive(false);
            markerDots.SetActive(false);

            Invoke("BackFromZoomScene", 1.5f);
            noseHit.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    public void OxygenMaskPlay()
    {
        StartCoroutine(EyeBlinkOn());
    }

    /// <summary>
    /// OxygenFadeIn and OxygenFadeOut schedule each other 1s apart with 0.5s fades, giving a 2s
    /// pulse; each cancels its own pending call first so a direct call does not stack a second
    /// loop.
    /// </summary>
    public void OxygenFadeIn()
    {
        CancelInvoke("OxygenFadeIn");
        oxygen.GetComponent<Image>().CrossFadeAlpha(1f, 0.5f, true);
        Invoke("OxygenFadeOut", 1f);
    }

    public void OxygenFadeOut()
    {
        CancelInvoke("OxygenFadeOut");
        oxygen.GetComponent<Image>().CrossFadeAlpha(0f, 0.5f, true);
        Invoke("OxygenFadeIn", 1f);
    }

    public void EyeBlinkIn()
    {
        CancelInvoke("EyeBlinkIn");
        eyeBlink.SetActive(true);
        if(!eyes)
        Invoke("EyeyBlinkOut", 0.5f);
    }

    public void EyeyBlinkOut()
    {
        CancelInvoke("EyeyBlinkOut");
        eyeBlink.SetActive(false);
        Invoke("EyeBlinkIn", 5f);
    }

    /// <summary>
    /// Cancels the idle blink loop, starts the oxygen pulse, then plays a fixed blink pattern
    /// lasting 7.8s that ends with eyeBlink left on; 2.5s after the mask retracts, the tray brings
    /// in the first tool, 10.3s after the start.
    /// </summary>
    IEnumerator EyeBlinkOn()
    {
        CancelInvoke("EyeBlinkIn");
        CancelInvoke("EyeyBlinkOut");

        Invoke("OxygenFadeIn", 0.1f);
        eyeBlink.SetActive(true);
        yield return new WaitForSeconds(1.2f);
        eyeBlink.SetActive(false);
        yield return new WaitForSeconds(1f);
        eyeBlink.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        eyeBlink.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        eyeBlink.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        eyeBlink.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        eyeBlink.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        eyeBlink.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        eyeBlink.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        eyeBlink.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        eyeBlink.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        oxygen.SetActive(false);
        // Tweens are picked by their index in GetComponents, which follows the component order on
        // the object, so reordering them changes which tween plays; setting to to the current
        // position makes the reverse run start where the mask is now rather than jump.
        oxygenMask.GetComponents<TweenPosition>()[1].to = oxygenMask.transform.localPosition;
        oxygenMask.GetComponents<TweenPosition>()[1].PlayReverse();
        yield return new WaitForSeconds(2.5f);
        tray.GetComponent<TweenPosition>().PlayForward();
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.bandageApply);
        pointedHand.SetActive(true);
    }

    public void MarkerSound()
    {
        CancelInvoke("MarkerSound");
    }

    public void PlayMarkerEffect()
    {
        // Marker tween 0 moves in while the dots scale up; MarkerSound only clears its own pending
        // call 1.8s later.
        Invoke("MarkerSound", 1.8f);
        marker.GetComponents<TweenPosition>()[0].PlayForward();
        markerDots.GetComponent<TweenScale>().PlayForward();
    }

    public void MarkerAndTrayReturn()
    {
        // Return tween 2 starts from wherever the marker stands now; the tray leaves 3.5s later,
        // and GetIodineReady brings it back 2s after that, 5.5s in all.
        marker.GetComponents<TweenPosition>()[2].from = marker.transform.localPosition;
        marker.GetComponents<TweenPosition>()[2].PlayForward();
        Invoke("TrayReverse", 3.5f);
    }

    public void TrayReverse()
    {
        CancelInvoke("TrayReverse");
        tray.GetComponent<TweenPosition>().PlayReverse();
        Invoke("GetIodineReady", 2f);
    }

    /// <summary>
    /// The pattern every ready step follows: hide the previous tool, show the next one and the
    /// pointing hand, and slide the tray in.
    /// </summary>
    public void GetIodineReady()
    {
        CancelInvoke("GetIodineReady");
        marker.SetActive(false);
        iodine.SetActive(true);
        iodine2.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }

    public void IodineTextureChange()
    {
        // SetNativeSize resizes the Image to the new sprite's pixel size, since the two bottle
        // sprites may differ in size.
        iodine.GetComponent<Image>().sprite = iodineSprite;
        iodine.GetComponent<Image>().SetNativeSize();
    }
    public void IodineTextureChange2()
    {
        iodine2.GetComponent<Image>().sprite = iodineSprite2;
        iodine2.GetComponent<Image>().SetNativeSize();
    }

    public void IodineOnFace()
    {
        
        // checkIindex 1 plays the first bottle's spill, and any other value plays the second; the
        // stain's 2.5s fade matches the 2.5s wait before the spill is reversed. Chain: 2.5s to
        // BackToState, 1s to RevertSprite, 1s to TrayReverseAgain, and 2s to scissors, 6.5s in
        // all.
        if (checkIindex == 1)
        {
            Debug.Log("1");
            iodineOnFace.GetComponent<Image>().CrossFadeAlpha(1, 2.5f, true);
            iodineSpill.GetComponents<TweenScale>()[1].PlayForward();
            Invoke("IodineBackToState", 2.5f);
        }
        else
        {
            Debug.Log("2");
            iodineOnFace.GetComponent<Image>().CrossFadeAlpha(1, 2.5f, true);
            iodineSpill2.GetComponents<TweenScale>()[1].PlayForward();
            Invoke("IodineBackToState2", 2.5f);
        }
    }

    public void IodineBackToState()
    {
        CancelInvoke("IodineBackToState");
        // Scale tween 1 is disabled before tween 2 plays so the two do not drive the spill's scale
        // at once.
        iodineSpill.GetComponents<TweenScale>()[1].enabled = false;
        iodineSpill.GetComponents<TweenScale>()[2].PlayForward();
        Invoke("IodineRevertSprite", 1f);
    }
    public void IodineBackToState2()
    {
        CancelInvoke("IodineBackToState2");
        iodineSpill2.GetComponents<TweenScale>()[1].enabled = false;
        iodineSpill2.GetComponents<TweenScale>()[2].PlayForward();
        Invoke("IodineRevertSprite2", 1f);
    }
    public void checkIodineIndex()
    {
        Debug.Log("yes");

        checkIindex = 2;
    }
    public void IodineRevertSprite()
    {
        CancelInvoke("IodineRevertSprite");
        iodine.GetComponent<Image>().sprite = iodineRevertSprite;
        iodine.GetComponent<Image>().SetNativeSize();
        // The bottle returns from its current position after its sprite is restored; the tray then
        // leaves 1s later.
        iodine.GetComponents<TweenPosition>()[1].from = iodine.transform.localPosition;
        iodine.GetComponents<TweenPosition>()[1].PlayForward();

        Invoke("TrayReverseAgain", 1f);
    }

    public void IodineRevertSprite2()
    {
        CancelInvoke("IodineRevertSprite2");
        iodine2.GetComponent<Image>().sprite = iodineRevertSprite2;
        iodine2.GetComponent<Image>().SetNativeSize();
        iodine2.GetComponents<TweenPosition>()[1].from = iodine2.transform.localPosition;
        iodine2.GetComponents<TweenPosition>()[1].PlayForward();

        Invoke("TrayReverseAgain", 1f);
    }

    public void TrayReverseAgain()
    {
        CancelInvoke("TrayReverseAgain");
        tray.GetComponent<TweenPosition>().PlayReverse();
        Invoke("GetScissorReady", 2f);
    }

    public void GetScissorReady()
    {
        CancelInvoke("TrayReverseAgain");
        iodine.SetActive(false);
        iodine2.SetActive(false);
        scissor.SetActive(true);
        scissor2.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }

    public void FadeIodineOnNose()
    {
		// Fades the iodine stain out over 2.5s; the scissor variant is chosen when this runs, and
		// it returns 3.5s later, after the fade ends.
		iodineOnFace.GetComponent<Image>().CrossFadeAlpha(0, 2.5f, true);
        if (checkScissorindex == 1)
        {
            Invoke("ScissorBackToTray", 3.5f);
        }
        else
        {
            Invoke("ScissorBackToTray2", 3.5f);
        }

    }
    public void scissorIndex()
    {
        checkScissorindex = 2;
    }
    public void ScissorBackToTray()
    {
        CancelInvoke("ScissorBackToTray");
        // Stops the rotation tween before the return move so the scissor is not still rotating
        // while it travels back.
        scissor.GetComponent<TweenRotation>().enabled = false;
        scissor.GetComponents<TweenPosition>()[1].from = scissor.transform.localPosition;
        scissor.GetComponents<TweenPosition>()[1].PlayForward();
    }
    public void ScissorBackToTray2()
    {
        CancelInvoke("ScissorBackToTray2");
        scissor2.GetComponent<TweenRotation>().enabled = false;
        scissor2.GetComponents<TweenPosition>()[1].from = scissor2.transform.localPosition;
        scissor2.GetComponents<TweenPosition>()[1].PlayForward();
    }

    public void TrayBackAgain()
    {
        // Tray exit with the scissors; the injection is readied 2s later.
        tray.GetComponent<TweenPosition>().PlayReverse();
        Invoke("InjectionReady", 2f);
    }

    public void InjectionReady()
    {
        CancelInvoke("InjectionReady");
        scissor.SetActive(false);
        scissor2.SetActive(false);
        injection.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }

    public void TrayReturnWithInjection()
    {
        // Besides chaining to the cutter after 1.5s, this hides eyeBlink and sets eyes, so any
        // later EyeBlinkIn, such as the one TrayBackStitches schedules, leaves eyeBlink on for
        // good.
        tray.GetComponent<TweenPosition>().PlayReverse();
        Invoke("CutterReady", 1.5f);
        eyeBlink.SetActive(false);
        eyes = true;
    }

    public void CutterReady()
    {
        CancelInvoke("CutterReady");
        injection.SetActive(false);
        cutter.SetActive(true);
        cutter2.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }

    public void CutetrSound()
    {
        CancelInvoke("CutetrSound");
    }

    public void ToolCutterAndNoseCutEffect()
    {
        // Both cutter variants start tween 0 from their current spot and scale up the same shared
        // cut object.
        cutter.GetComponents<TweenPosition>()[0].from = cutter.transform.localPosition;
        cutter.GetComponents<TweenPosition>()[0].PlayForward();
        cut.GetComponent<TweenScale>().PlayForward();
        Invoke("CutetrSound", 1.5f);

    }
    public void ToolCutterAndNoseCutEffect2()
    {
        cutter2.GetComponents<TweenPosition>()[0].from = cutter2.transform.localPosition;
        cutter2.GetComponents<TweenPosition>()[0].PlayForward();
        cut.GetComponent<TweenScale>().PlayForward();
        Invoke("CutetrSound", 1.5f);

    }

    public void cutterBackToTrayCheck()
    {
        // checkCutterindex 1 returns the first cutter and any other value returns the second; both
        // paths bring in the clippers 4s later (2.5s, then 1.5s).
        if (checkCutterindex == 1)
        {
            CutterBackToTray();
        }
        else
        {
            CutterBackToTray2();
        }
    }

    public void setCutterIndex()
    {
        checkCutterindex = 2;
    }
    public void CutterBackToTray()
    {
        cutter.GetComponents<TweenPosition>()[2].from = cutter.transform.localPosition;
        cutter.GetComponents<TweenPosition>()[2].PlayForward();
        Invoke("TrayReturnWithCutter", 2.5f);
    }
    public void CutterBackToTray2()
    {
        cutter2.GetComponents<TweenPosition>()[2].from = cutter2.transform.localPosition;
        cutter2.GetComponents<TweenPosition>()[2].PlayForward();
        Invoke("TrayReturnWithCutter", 2.5f);
    }

    public void TrayReturnWithCutter()
    {
        tray.GetComponent<TweenPosition>().PlayReverse();
        Invoke("ClipperReady", 1.5f);
    }

    public void ClipperReady()
    {
        cutter.SetActive(false);
        cutter2.SetActive(false);
        // All four clipper objects are shown together; the clipper index later decides which pair
        // stretches and returns.
        clipperOne.SetActive(true);
        clipperTwo.SetActive(true);
        clipperOne2.SetActive(true);
        clipperTwo2.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }

    public void setClipperIndex()
    {
        checkClipperindex = 2;

    }

    public void checkCliperOneAndTwo()
    {
        // Runs only when GameManager reports both clippers placed; Start clears both flags, so
        // each session needs both to be set again.
        if (Singleton<GameManager>.Instance.isClipperOne && Singleton<GameManager>.Instance.isClipperTwo)
            Invoke("ClipperStretch", 0.5f);
    }
    public void ClipperStretch()
    {
        // Stretches the first pair, shows the clipper cut, and pushes the zoom menu 1s later.
        CancelInvoke("ClipperStretch");
        clipperOne.GetComponent<TweenScale>().PlayForward();
        clipperTwo.GetComponent<TweenScale>().PlayForward();
        clipperCut.SetActive(true);
        Invoke("NoseSurgery_Zoom", 1f);
    }
    public void ClipperStretch2()
    {
        CancelInvoke("ClipperStretch2");
        clipperOne2.GetComponent<TweenScale>().PlayForward();
        clipperTwo2.GetComponent<TweenScale>().PlayForward();
        clipperCut.SetActive(true);
        Invoke("NoseSurgery_Zoom", 1f);
    }

    public void NoseSurgery_Zoom()
    {
        CancelInvoke("NoseSurgery_Zoom");
        // The nose collider is turned off while the zoom menu is up, and Update turns it back on
        // after the return.
        noseHit.GetComponent<BoxCollider2D>().enabled = false;
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.NoseSurgeryZoom);
    }

    public void BackFromZoomScene()
    {
        CancelInvoke("BackFromZoomScene");
        // Un-stretches the chosen pair, swaps the clipper cut back to the cut that Update hid, and
        // sends both clippers back from their current positions.
        if (checkClipperindex == 1)
        {
            clipperOne.GetComponent<TweenScale>().PlayReverse();
            clipperTwo.GetComponent<TweenScale>().PlayReverse();
            clipperCut.SetActive(false);
            cut.SetActive(true);
            clipperOne.GetComponents<TweenPosition>()[1].from = clipperOne.transform.localPosition;
            clipperOne.GetComponents<TweenPosition>()[1].PlayForward();
            clipperTwo.GetComponents<TweenPosition>()[1].from = clipperTwo.transform.localPosition;
            clipperTwo.GetComponents<TweenPosition>()[1].PlayForward();
        }
        else
        {
            clipperOne2.GetComponent<TweenScale>().PlayReverse();
            clipperTwo2.GetComponent<TweenScale>().PlayReverse();
            clipperCut.SetActive(false);
            cut.SetActive(true);
            clipperOne2.GetComponents<TweenPosition>()[1].from = clipperOne2.transform.localPosition;
            clipperOne2.GetComponents<TweenPosition>()[1].PlayForward();
            clipperTwo2.GetComponents<TweenPosition>()[1].from = clipperTwo2.transform.localPosition;
            clipperTwo2.GetComponents<TweenPosition>()[1].PlayForward();
        }
    }

    public void TrayBackWithClipper()
    {
        tray.GetComponent<TweenPosition>().PlayReverse();
        // Tray exit with the clippers; the stitch tools arrive 2s later.
        Invoke("GetStitchesReady", 2f);
    }

    public void GetStitchesReady()
    {
        CancelInvoke("GetStitchesReady");
        clipperOne.SetActive(false);
        clipperTwo.SetActive(false);
        clipperOne2.SetActive(false);
        clipperTwo2.SetActive(false);
        stitchesTool.SetActive(true);
        stitchesTool2.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }

    public void setStichesIndex()
    {
        checkNeedleindex = 2;
    }

    public void StitchesToolStitches()
    {       
        // The else covers only the next line, so StitchesAppear starts for both needle variants.
        if (checkNeedleindex == 1)
        {
            stitchesTool.GetComponents<TweenPosition>()[1].PlayForward();
        }
        else
            stitchesTool2.GetComponents<TweenPosition>()[1].PlayForward();
            StartCoroutine(StitchesAppear());
    }

    IEnumerator StitchesAppear()
    {
        // The stitch Image fills in steps of 0.2, 0.4, 0.5, 0.6, 0.8, 0.9 and 1 at 0.5s intervals,
        // reaching full at 3s, then holds for 1.5s; the needle index is read again afterwards, so
        // changing it during these 4.5s changes which tool returns.
        stitches.GetComponent<Image>().fillAmount = 0.2f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 0.4f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 0.5f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 0.6f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 0.8f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 0.9f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 1f;
        yield return new WaitForSeconds(1.5f);
        if (checkNeedleindex == 1)
        {
            stitchesTool.GetComponents<TweenPosition>()[2].from = stitchesTool.transform.localPosition;
            stitchesTool.GetComponents<TweenPosition>()[2].PlayForward();
            stitchesTool.GetComponent<TweenRotation>().enabled = false;
        }
        else
        {
            stitchesTool2.GetComponents<TweenPosition>()[2].from = stitchesTool2.transform.localPosition;
            stitchesTool2.GetComponents<TweenPosition>()[2].PlayForward();
            stitchesTool2.GetComponent<TweenRotation>().enabled = false;
        }
    }

    public void TrayBackStitches()
    {
        tray.GetComponent<TweenPosition>().PlayReverse();
        // Because eyes is already true, this EyeBlinkIn leaves eyeBlink on; the report appears 2s
        // after the tray leaves.
        Invoke("EyeBlinkIn", 0.5f);
        Debug.Log("Tray Back Stitches");
        Debug.Log("SURGERY COMPLETE");
        Invoke("BackToLevelSelection", 2f);        
    }

    public void ShowBandageBar()
    {
    }

    public void BackToLevelSelection()
    {
        CancelInvoke("BackToLevelSelection");
		// Stops the countdown and hides the timer and purchase buttons before the report shows;
		// the interstitial plays only while the stored RemoveAds value is 0.
		TimeManager._instance.stopC ();
		TimeManager._instance.timerNose.SetActive (false); 
		watchVideoButtonHolder._instance.boosterBtnNose.SetActive (false);
		watchVideoButtonHolder._instance.inAppButton.SetActive(false);
		report.SetActive (true);
		// Counts finished surgeries in this session. The rating prompt appears only on exactly the
		// second one, and only while rate is still 0.
		Singleton<GameManager>.Instance.globalCounter++;
		if (PlayerPrefs.GetInt("RemoveAds") == 0)
			{ 
			ConsoliAds.Instance.ShowInterstitial(0);
			}
		if(PlayerPrefs.GetInt("rate") == 0 && Singleton<GameManager>.Instance.globalCounter == 2)
		{
			Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.RateUs);
		}
		// The back button is hidden once the report is up, so LevelBack has no button to trigger
		// it from here.
		backButton.SetActive (false);
    }
    public void OnNextButtonPress()
    {
        // Stores and saves the flag levelTwo = 1 before returning to level selection, so it
        // persists past this session.
        PlayerPrefs.SetInt("levelTwo", 1);
        PlayerPrefs.Save();
		watchVideoButtonHolder._instance.inAppButton.SetActive(true);
        
        Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
    }
    public override void OnBackBtnPress()
    {

        TimeManager._instance.timerNose.SetActive(false);
        watchVideoButtonHolder._instance.boosterBtnNose.SetActive(false);
		watchVideoButtonHolder._instance.inAppButton.SetActive(false);
        Debug.Log("Why am called ??? ->  " + this.name);
        // Setting timeScale to 0 pauses Invoke timers and WaitForSeconds coroutines in this chain,
        // and nothing in this method restores it; the quit popup is pushed only while the report
        // is hidden.
        Time.timeScale = 0f;
        if (!report.activeSelf)
        {
            Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.QuitPopUp);
        }
    }
    public void LevelBack()
    {
        // isBack makes this fire only once until Start sets it to true again.
        if (Singleton<GameManager>.Instance.isBack)
        {
            Singleton<GameManager>.Instance.isBack = false;
            OnBackBtnPress();
        }
    }
  

    public void SelectBandage(GameObject bandage)
    {
    }

    public void SelectSunnyPlas(GameObject bandage)
    {
        
    }
    public void mediaScene()
    {
        SceneManager.LoadScene("GamePlayMedia");
    }

    public void NextButtonClick()
    {
        Debug.Log("next button clicked");
    }

    public void PlayXraySecondTween()
    {
    }

    IEnumerator HideXray()
    {
        yield return new WaitForSeconds(0f);
        marker.SetActive(true);
        // GameObject.Find searches only active objects by exact name, so that object must be
        // active in the scene when this runs.
        GameObject.Find("4_ScissorForRemovingCuts").gameObject.SetActive(false);
        StartCoroutine(EyeBlinkOn());
    }

    public void PlayXrayLineSound()
    {
    }

    public void PlayXrayPointSound()
    {
        if (!CheckPointSound)
        {
            CheckPointSound = true;
        }

    }
    public void boosterWatchVideoButton()
    {
        // Analytics events for opening the panel are sent only while the nose screen object is
        // active, but the no-video branch always sends its events.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            if(TimeManager._instance.nose!=null && TimeManager._instance.nose.activeInHierarchy)
            {
                GameAnalytics.NewDesignEvent("UI_Navigation:NoseSurgery:Booster_Btn:Clicked");
                GameAnalytics.NewDesignEvent("UI_Navigation:NoseSurgery:BoosterPanel:Opened");
            }

            watchVideoButtonHolder._instance.watchVideoBoosterButton.SetActive(true);
            watchVideoButtonHolder._instance.watchVideoBoosterPanel.SetActive(true);        }
        else
        {
            GameAnalytics.NewDesignEvent("UI_Navigation:NoseSurgery:Booster_Btn:Clicked");
            GameAnalytics.NewDesignEvent("UI_Navigation:NoseSurgery:NoRewardedVideoAvailablePanel:Opened");
            watchVideoButtonHolder._instance.watchVideoBoosterButton.SetActive(false);
            watchVideoButtonHolder._instance.noRewardedPanel.SetActive(true);
                }
    }

    public void upgradeWatchVideoButton()
    {
        // Same flow as the booster button, but it opens the upgrade panel and its buttons.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            if(TimeManager._instance.nose!=null && TimeManager._instance.nose.activeInHierarchy)
            {
                GameAnalytics.NewDesignEvent("UI_Navigation:NoseSurgery:Upgrade_Btn:Clicked");
                GameAnalytics.NewDesignEvent("UI_Navigation:NoseSurgery:UpgradePanel:Opened");
            }

            watchVideoButtonHolder._instance.watchVideoUpgradeButton.SetActive(true);
            watchVideoButtonHolder._instance.watchVideoUpgradePanel.SetActive(true);        }
        else
        {
            GameAnalytics.NewDesignEvent("UI_Navigation:NoseSurgery:Upgrade_Btn:Clicked");
            GameAnalytics.NewDesignEvent("UI_Navigation:NoseSurgery:NoRewardedVideoAvailablePanel:Opened");
            watchVideoButtonHolder._instance.watchVideoUpgradeButton.SetActive(false);
            watchVideoButtonHolder._instance.noRewardedPanel.SetActive(true);
                }
    }
    public void clippers()
    {
        clipperCount = clipperCount + 1;
        if (clipperCount == 2)
        {
            if (checkClipperindex == 1)
            {
                // The pair is chosen when the second clipper arrives; the stretch runs 0.5s later.
                Invoke("ClipperStretch", 0.5f);
            }
            else
            {
                Invoke("ClipperStretch2", 0.5f);
            }
        }
    }
	public void Iodine1Index()
	{
		// The ...1Index setters return each selector to the first tool variant, undoing the
		// matching set...Index call.
		checkIindex = 1;
	}
	public void cutter1Index()
	{
		checkCutterindex = 1;
	}
    public void scissor1Index()
    {
        checkScissorindex = 1;
    }
	public void needle1Index()
	{
		checkNeedleindex = 1;
	}          
	public void clipper1Index()
	{
		checkClipperindex = 1;
	}
	public void OnDisable()
	{
		// Hides the timer and booster and stops TimeManager whenever this menu is disabled, not
		// only when the level is finished.
		timeHolder.SetActive (false);
		watchVideoButtonHolder._instance.boosterNose.SetActive (false);
		TimeManager._instance.stopC ();

	}
    public void ObjectiveDismiss()
    {
        Debug.Log("calling");
        // Goes through the static _instance rather than this; showing the mask and starting the
        // countdown mark the real start of play.
        _instance.oxygenMask.SetActive(true);
		TimeManager._instance.StartTimeCourtine (activtiTime, activityText);
        Debug.Log("called");

    }
    public void eventDestroyer(GameObject a)
    {
        // Turns off raycasts on the Image and removes its EventTrigger, so the object stops
        // receiving pointer events after its one use.
        a.GetComponent<Image>().raycastTarget = false;
        Debug.Log(a.name);
        Destroy(a.GetComponent<EventTrigger>());
    }


}
