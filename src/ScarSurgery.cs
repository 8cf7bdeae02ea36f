/*
 * Runs a timed, step-by-step scar treatment level made of iodine on two spots, scissors on two
 * spots, cream on two spots, plaster, three injections, laser, and three machine passes, after
 * which a report is shown. Each step ends by playing the shared tray TweenPosition in reverse,
 * then after an Invoke delay it swaps which tool object is active and plays the tray forward
 * again. Per-step flags (spot pairs, GameManager injection flags, machineCounter) decide when a
 * step is finished, and checkIodine, checkScissor and checkMachine pick between two variants of
 * the same tool. Most of the timing chains through Invoke and CancelInvoke with method names as
 * strings, so renaming any of these methods silently breaks its scheduled call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ScarSurgery :BaseMenu
{
	/// <summary>
	/// Static handle assigned in Awake, so it points at whichever instance awoke last.
	/// </summary>
	public static ScarSurgery _instance;
	/// <summary>
	/// Variant selectors: 1 picks the plain objects (iodine, scissor, machine) and any other value
	/// picks the "2" objects; the index methods at the end of the class toggle them between 1 and
	/// 2.
	/// </summary>
	public int checkIodine = 1;
	public int checkScissor =1;
	public int checkMachine = 1;

	public GameObject eyeBlink;
	/// <summary>
	/// Shared by every step; a PlayReverse of its TweenPosition followed later by PlayForward
	/// brackets each tool swap.
	/// </summary>
	public GameObject tray;

	public GameObject iodineSpillOne;
	public GameObject iodineSpillTwo;
	public GameObject iodine;
	/// <summary>
	/// Sprite put back on the first iodine when it returns, so the tool's look resets before it is
	/// dragged again.
	/// </summary>
	public Sprite iodineBackToState;
	public GameObject pimpleSpillOne;
	public GameObject pimpleSpillTwo;
	/// <summary>
	/// Set when iodine reaches each spot; ResetIodine finishes the iodine step only once both are
	/// true, whichever variant was used.
	/// </summary>
	public bool isPimpleOneHit = false;
	public bool isPimpleTwoHit = false;

	public GameObject iodineSpillOne2;
	public GameObject iodineSpillTwo2;
	public GameObject iodine2;
	public Sprite iodineBackToState2;
    public GameObject scissor;
    /// <summary>
    /// Scissor variant 1 marks spots here and variant 2 in isSpillOne2/isSpillTwo2; each completion
    /// check reads only the pair for the currently selected variant.
    /// </summary>
    public bool isSpillOne = false;
    public bool isSpillTwo = false;
    public GameObject scissor2;
    public bool isSpillOne2 = false;
    public bool isSpillTwo2 = false;

	public GameObject pimpleOne;
	public GameObject pimpleTwo;
    public GameObject tubeOne;
    public GameObject tubeTwo;
    public GameObject tube;
    public Sprite tubeSprite;
    /// <summary>
    /// Set by OnTubeOneAppear and OnTubeTwoAppear; the cream step ends when both are true.
    /// </summary>
    public bool isTubeOne = false;
    public bool isTubeTwo = false;

    public GameObject plaster;
	public GameObject injection;
    public GameObject laserTool;
    /// <summary>
    /// Indexed 0 through 6 by RemoveScarOnFace and the machine methods, so it needs at least seven
    /// entries.
    /// </summary>
    public GameObject[] scarOnFace;
    public GameObject machine;
    public GameObject imageOne;

    public GameObject machine2;
    public GameObject imageOne2;

    /// <summary>
    /// Counts machine passes across both machine variants; the level ends on the third
    /// MachineReset.
    /// </summary>
    public int machineCounter = 0;

    public GameObject plasterOne;
    public GameObject plasterTwo;

    public GameObject pointerHandOne;
    public GameObject pointerHnadTwo;

    public GameObject injectionPointerOne;
    public GameObject injectionPointerTwo;
    public GameObject injectionPointerThree;

    public GameObject laserPointer;

    public GameObject machinePointerOne;
    public GameObject machinePointerTwo;
    public GameObject machinePointerThree;

	public GameObject report;
	public GameObject backButton;


    public GameObject[] locks;
	public Text activityText;
	public GameObject timeHolder;
	/// <summary>
	/// Passed with activityText to TimeManager.StartTimeCourtine when the objective panel is
	/// dismissed.
	/// </summary>
	public int activtiTime = 120;
	public GameObject objectivePanel;

    /// <summary>
    /// Runs once before the first frame and puts the level in its opening state: booster UI, timer
    /// holder, objective panel and tool locks are set up; every step flag and the GameManager
    /// injection and plaster flags are cleared; the blink loop starts.
    /// </summary>
    void Start()
	{

		// GetInt returns 0 for a missing key, so the scar booster button stays visible unless
		// "Boost" was stored as 1.
		if (PlayerPrefs.GetInt ("Boost") == 1) {
			watchVideoButtonHolder._instance.boosterBtnScar.SetActive (false);
			
		}

		// The booster and upgrade button handlers read this reference to check whether the scar
		// level is active before logging analytics.
		TimeManager._instance.scar = this.gameObject;
		timeHolder.SetActive (true);
		watchVideoButtonHolder._instance.boosterScar.SetActive (true);
		objectivePanel.SetActive (true);
		UiHandler._instance.lockUnlockToolsScarSurgery ();
		GA_Analytics.LogScreen ("ScarSurgery");
		PlayerPrefs.SetInt("currentLevel", 3);
		GA_Analytics.GamePlayStart(3);
		Singleton<SoundManager>.Instance.StopBgSound();
		Singleton<SoundManager>.Instance.PlayBackGround((int)SoundManager.BgSound.GamePlay);
		// Arms LevelBack so it can trigger OnBackBtnPress once.
		Singleton<GameManager>.Instance.isBack = true;
		machineCounter = 0;
        isPimpleOneHit = false;
        isPimpleTwoHit = false;
        isSpillOne = false;
        isSpillTwo = false;
        isTubeOne = false;
        isTubeTwo = false;
        // Starts the blink cycle: the eye stays hidden for 1.5 s, then shows for 0.5 s, repeating
        // every 2 s.
        EyeyBlinkOut();
        Singleton<GameManager>.Instance.isInjectionOne = false;
        Singleton<GameManager>.Instance.isInJectionTwo = false;
        Singleton<GameManager>.Instance.isInJectionThree = false;
        Singleton<GameManager>.Instance.isPlasticOne = false;
        Singleton<GameManager>.Instance.isPlasticTwo = false;
        // Both pointer hands guide the first two-spot step; the later tool swaps turn them on
        // again.
        pointerHandOne.SetActive(true);
        pointerHnadTwo.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
		


    }
	/// <summary>
	/// Awake runs before Start, so these four overlays are already fading to alpha 0 in 0.1 s while
	/// staying active; later CrossFadeAlpha calls to 1 reveal them, and the true argument makes the
	/// fades ignore Time.timeScale.
	/// </summary>
	void Awake(){
        _instance = this;
		pimpleSpillOne.GetComponent<Image> ().CrossFadeAlpha (0f, 0.1f, true);
		pimpleSpillTwo.GetComponent<Image> ().CrossFadeAlpha (0f, 0.1f, true);
        tubeOne.GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, true);
        tubeTwo.GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, true);
    }
	/// <summary>
	/// Each half of the blink cancels its own pending call before scheduling the other, so calling
	/// either one again restarts the loop instead of stacking a second one.
	/// </summary>
	public void EyeBlinkIn(){
		CancelInvoke ("EyeBlinkIn");
        eyeBlink.SetActive(true);
		Invoke("EyeyBlinkOut",0.5f);
	}
	public void EyeyBlinkOut(){
		CancelInvoke ("EyeyBlinkOut");
        eyeBlink.SetActive(false);
		Invoke ("EyeBlinkIn", 1.5f);
	}

	/// <summary>
	/// Selects the second iodine variant for all later iodine methods until IndexIodine1 sets it
	/// back to 1.
	/// </summary>
	public void checkIodineIndex()
	{
		checkIodine = 2;
	}

	/// <summary>
	/// GetComponents returns tweens in the order they are attached, so indices 0, 1 and 2 on each
	/// spill object (appear, spread, settle) depend on that order in the scene.
	/// </summary>
	public void IodineOneSpill(){
		if (checkIodine == 1) {
			iodineSpillOne.SetActive (true);
			iodineSpillOne.GetComponents<TweenScale> () [0].PlayForward ();

		} else {
            iodineSpillOne2.SetActive(true);
            iodineSpillOne2.GetComponents<TweenScale>()[0].PlayForward();

        }

	
	}
	/// <summary>
	/// Both branches mark spot one and fade the same pimpleSpillOne overlay in over 5 s; only the
	/// spill tween differs by variant. The 5 s Invoke matches the fade, so the spill settles as the
	/// stain reaches full alpha.
	/// </summary>
	public void StartIodineOneSpill(){
		if (checkIodine == 1) {
			iodineSpillOne.GetComponents<TweenScale>() [1].PlayForward ();
			isPimpleOneHit = true;
			IodineOneFaceFadeIn ();
			Invoke ("IodineSpillOneBackToState", 5f);

		} else {

			iodineSpillOne2.GetComponents<TweenScale>() [1].PlayForward ();
            isPimpleOneHit = true;
            IodineOneFaceFadeIn();
            Invoke("IodineSpillOneBackToState", 5f);

        }
	

	}

	public void IodineOneFaceFadeIn()
	{
		pimpleSpillOne.GetComponent<Image> ().CrossFadeAlpha (1f, 5f, true);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.iodineSound);
	}
	/// <summary>
	/// Disables spread tween 1 so it cannot keep running or fight tween 2, which then plays the
	/// settle animation.
	/// </summary>
	public void IodineSpillOneBackToState()
	{
		CancelInvoke ("IodineSpillOneBackToState");
		if (checkIodine == 1) {
			iodineSpillOne.GetComponents<TweenScale> () [1].enabled = false;		
			iodineSpillOne.GetComponents<TweenScale> () [2].PlayForward ();
		} else {
			iodineSpillOne2.GetComponents<TweenScale> () [1].enabled = false;
			iodineSpillOne2.GetComponents<TweenScale> () [2].PlayForward ();

		}
	}
	/// <summary>
	/// Setting the return tween's from to the current local position makes the iodine glide back
	/// from wherever it was dropped instead of jumping to the tween's stored start; SetNativeSize
	/// resizes the Image to the restored sprite.
	/// </summary>
	public void IodineBackToTray()
	{
		if (checkIodine == 1) {
			iodine.GetComponent<Image> ().sprite = iodineBackToState;
			iodine.GetComponent<Image> ().SetNativeSize ();
			iodine.GetComponents<TweenPosition> () [2].from = iodine.transform.localPosition;
			iodine.GetComponents<TweenPosition> () [2].ResetAndPlay ();
			iodine.GetComponent<TweenRotation> ().PlayReverse ();
		}
		else{
			iodine2.GetComponent<Image> ().sprite = iodineBackToState2;
			iodine2.GetComponent<Image> ().SetNativeSize ();
			iodine2.GetComponents<TweenPosition> () [2].from = iodine2.transform.localPosition;
			iodine2.GetComponents<TweenPosition> () [2].ResetAndPlay ();
			iodine2.GetComponent<TweenRotation> ().PlayReverse ();

		}


	}

	/// <summary>
	/// Re-enables dragging on the active iodine after each use and turns it off again only when
	/// both spots are marked; in that case the tray slides away and ResetTrayForScissor runs 1.5 s
	/// later.
	/// </summary>
	public void ResetIodine()
	{
		if (checkIodine == 1){
			iodine.GetComponent<BoxCollider2D> ().enabled = true;
            iodine.GetComponent<UIDragObject>().enabled = true;
            iodine.GetComponent<ToolController>().enabled = true;
			if (isPimpleOneHit && isPimpleTwoHit) {
				iodine.GetComponent<BoxCollider2D> ().enabled = false;
                iodine.GetComponent<UIDragObject>().enabled = false;
                iodine.GetComponent<ToolController>().enabled = false;
                tray.GetComponent<TweenPosition>().PlayReverse();
                Invoke("ResetTrayForScissor", 1.5f);
            }


		} else {
			iodine2.GetComponent<BoxCollider2D> ().enabled = true;
            iodine2.GetComponent<UIDragObject>().enabled = true;
            iodine2.GetComponent<ToolController>().enabled = true;
			if (isPimpleOneHit && isPimpleTwoHit) {
				iodine2.GetComponent<BoxCollider2D> ().enabled = false;
                iodine2.GetComponent<UIDragObject>().enabled = false;
                iodine2.GetComponent<ToolController>().enabled = false;
                tray.GetComponent<TweenPosition>().PlayReverse();
                Invoke("ResetTrayForScissor", 1.5f);
            }
		}
		

	}

    /// <summary>
    /// Turns off both iodine variants and turns on both scissors, so the player can pick either
    /// scissor variant for the next step.
    /// </summary>
    public void ResetTrayForScissor() {

        iodine.SetActive(false);
        iodine2.SetActive(false);
        scissor.SetActive(true);
        scissor2.SetActive(true);
        pointerHandOne.SetActive(true);
        pointerHnadTwo.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();

    }


	public void checkScissorIndex()
	{
		checkScissor = 2;
	}

	/// <summary>
	/// Same as IodineOneSpill but for the second spot's spill objects.
	/// </summary>
	public void IodineTwoSpill(){
		if (checkIodine == 1) {
			iodineSpillTwo.SetActive (true);
			iodineSpillTwo.GetComponents<TweenScale> () [0].PlayForward ();

		} else {
			iodineSpillTwo2.SetActive (true);
			iodineSpillTwo2.GetComponents<TweenScale> () [0].PlayForward ();


		}



	}
	/// <summary>
	/// Mirrors StartIodineOneSpill for spot two, fading pimpleSpillTwo in over 5 s and settling the
	/// spill after the same 5 s.
	/// </summary>
	public void StartIodineTwoSpill(){
		if (checkIodine == 1) {
			iodineSpillTwo.GetComponents<TweenScale> () [1].PlayForward ();
            isPimpleTwoHit = true;
            IodineTwoFaceFadeIn();
            Invoke ("IodineSpillOTwoBackToState", 5f);


		} else {

			iodineSpillTwo2.GetComponents<TweenScale> () [1].PlayForward ();

            isPimpleTwoHit = true;
            IodineTwoFaceFadeIn();
            Invoke("IodineSpillOTwoBackToState", 5f);

        }



	}

	public void IodineTwoFaceFadeIn()
	{
		pimpleSpillTwo.GetComponent<Image> ().CrossFadeAlpha (1f, 5f, true);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.iodineSound);
    }
	/// <summary>
	/// Same tween handoff as IodineSpillOneBackToState, for the second spot's spill.
	/// </summary>
	public void IodineSpillOTwoBackToState()
	{
		CancelInvoke ("IodineSpillOTwoBackToState");
		if (checkIodine == 1) {
			iodineSpillTwo.GetComponents<TweenScale> () [1].enabled = false;
			iodineSpillTwo.GetComponents<TweenScale> () [2].PlayForward ();
		} else {
			iodineSpillTwo2.GetComponents<TweenScale> () [1].enabled = false;
			iodineSpillTwo2.GetComponents<TweenScale> () [2].PlayForward ();

		}


	}

	/// <summary>
	/// Scissor work on spot one: fades the iodine stain on that spot out over 4.5 s, marks the spot
	/// for the selected scissor variant, and returns the scissor once the fade ends.
	/// </summary>
	public void OnIodineOneHit()
	{
     pimpleSpillOne.GetComponent<Image> ().CrossFadeAlpha (0f, 4.5f, true);
		if (checkScissor == 1) {
			isSpillOne = true;

		} else {
            isSpillOne2 = true;

        }
        Invoke("StopScissorAndBackToTray", 4.5f);



	
	}

    /// <summary>
    /// Turns off pimpleTwo's collider, stops the scissor's rotation tween and glides it back from
    /// its current position. Both pimple colliders come back on only when the selected variant has
    /// marked both spots, and that same branch sends the tray away and schedules the tube step
    /// after 1.5 s.
    /// </summary>
    public void StopScissorAndBackToTray() {
        CancelInvoke("StopScissorAndBackToTray");
        if (checkScissor == 1) {
            pimpleTwo.GetComponent<BoxCollider2D>().enabled = false;
            scissor.GetComponent<TweenRotation>().enabled = false;
            scissor.GetComponents<TweenPosition>()[2].from = scissor.transform.localPosition;
            scissor.GetComponents<TweenPosition>()[2].ResetAndPlay();
            scissor.GetComponent<BoxCollider2D>().enabled = true;
            scissor.GetComponent<UIDragObject>().enabled = true;
            scissor.GetComponent<ToolController>().enabled = true;
            if (isSpillOne && isSpillTwo)
            {
                scissor.GetComponent<BoxCollider2D>().enabled = false;
                scissor.GetComponent<UIDragObject>().enabled = false;
                scissor.GetComponent<ToolController>().enabled = false;
                pimpleOne.GetComponent<BoxCollider2D>().enabled = true;
                pimpleTwo.GetComponent<BoxCollider2D>().enabled = true;
                tray.GetComponent<TweenPosition>().PlayReverse();
                Invoke("ResetTrayForTube", 1.5f);

            }


        }

        else

        {
            pimpleTwo.GetComponent<BoxCollider2D>().enabled = false;
            scissor2.GetComponent<TweenRotation>().enabled = false;
            scissor2.GetComponents<TweenPosition>()[2].from = scissor2.transform.localPosition;
            scissor2.GetComponents<TweenPosition>()[2].ResetAndPlay();
            scissor2.GetComponent<BoxCollider2D>().enabled = true;
            scissor2.GetComponent<UIDragObject>().enabled = true;
            scissor2.GetComponent<ToolController>().enabled = true;
            if (isSpillOne2 && isSpillTwo2)
            {
                scissor2.GetComponent<BoxCollider2D>().enabled = false;
                scissor2.GetComponent<UIDragObject>().enabled = false;
                scissor2.GetComponent<ToolController>().enabled = false;
                pimpleOne.GetComponent<BoxCollider2D>().enabled = true;
                pimpleTwo.GetComponent<BoxCollider2D>().enabled = true;
                tray.GetComponent<TweenPosition>().PlayReverse();
                Invoke("ResetTrayForTube", 1.5f);

            }
        }
    }

    /// <summary>
    /// Turns off both scissor variants; the cream step has a single tube, so there is no variant
    /// selector for it.
    /// </summary>
    public void ResetTrayForTube() {

        scissor.SetActive(false);
        scissor2.SetActive(false);
        tube.SetActive(true);
        pointerHandOne.SetActive(true);
        pointerHnadTwo.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }
    /// <summary>
    /// Spot-two counterpart of OnIodineOneHit, fading pimpleSpillTwo out and scheduling
    /// StopScissorAndBackToTrayAgain.
    /// </summary>
    public void OnIodineTwoHit()
	{
        pimpleSpillTwo.GetComponent<Image> ().CrossFadeAlpha (0f, 4.5f, true);
		if (checkScissor == 1) {
			isSpillTwo = true;

		} else {
            isSpillTwo2 = true;

        }
        Invoke("StopScissorAndBackToTrayAgain", 4.5f);

	
	}
    /// <summary>
    /// Mirror of StopScissorAndBackToTray with the pimples swapped (pimpleOne's collider is turned
    /// off here), and it waits 2.5 s rather than 1.5 s before ResetTrayForTube.
    /// </summary>
    public void StopScissorAndBackToTrayAgain()
    {
        CancelInvoke("StopScissorAndBackToTrayAgain");
        if (checkScissor == 1)
        {
            pimpleOne.GetComponent<BoxCollider2D>().enabled = false;
            scissor.GetComponent<TweenRotation>().enabled = false;
            scissor.GetComponents<TweenPosition>()[2].from = scissor.transform.localPosition;
            scissor.GetComponents<TweenPosition>()[2].ResetAndPlay();
            scissor.GetComponent<BoxCollider2D>().enabled = true;
            scissor.GetComponent<UIDragObject>().enabled = true;
            scissor.GetComponent<ToolController>().enabled = true;
            if (isSpillOne && isSpillTwo)
            {
                scissor.GetComponent<BoxCollider2D>().enabled = false;
                scissor.GetComponent<UIDragObject>().enabled = false;
                scissor.GetComponent<ToolController>().enabled = false;
                pimpleOne.GetComponent<BoxCollider2D>().enabled = true;
                pimpleTwo.GetComponent<BoxCollider2D>().enabled = true;
                tray.GetComponent<TweenPosition>().PlayReverse();
                Invoke("ResetTrayForTube", 2.5f);

            }

        }
        else
        {
            pimpleOne.GetComponent<BoxCollider2D>().enabled = false;
            scissor2.GetComponent<TweenRotation>().enabled = false;
            scissor2.GetComponents<TweenPosition>()[2].from = scissor2.transform.localPosition;
            scissor2.GetComponents<TweenPosition>()[2].ResetAndPlay();
            scissor2.GetComponent<BoxCollider2D>().enabled = true;
            scissor2.GetComponent<UIDragObject>().enabled = true;
            scissor2.GetComponent<ToolController>().enabled = true;
            if (isSpillOne2 && isSpillTwo2)
            {
                scissor2.GetComponent<BoxCollider2D>().enabled = false;
                scissor2.GetComponent<UIDragObject>().enabled = false;
                scissor2.GetComponent<ToolController>().enabled = false;
                pimpleOne.GetComponent<BoxCollider2D>().enabled = true;
                pimpleTwo.GetComponent<BoxCollider2D>().enabled = true;
                tray.GetComponent<TweenPosition>().PlayReverse();
                Invoke("ResetTrayForTube", 2.5f);

            }
        }
    }

    /// <summary>
    /// Transform.Find returns null when there is no child named "spill", so the .gameObject access
    /// would throw here. The cream fade takes 5.5 s but the tube returns at 4.5 s, so the fade is
    /// still running about one second after the tube leaves.
    /// </summary>
    public void OnTubeOneAppear()
    {
        tube.transform.Find("spill").gameObject.SetActive (true);
        tube.transform.Find ("spill").gameObject.GetComponent<TweenScale> ().ResetAndPlay ();

        pimpleTwo.GetComponent<BoxCollider2D>().enabled = false;

        tubeOne.GetComponent<Image>().CrossFadeAlpha(1f, 5.5f, true);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.tubeCream);
        isTubeOne = true;

		Invoke ("TubeBackToTray", 4.5f);

    }

    /// <summary>
    /// Hides the spill, restores the tube sprite, and glides the tube back from its current
    /// position using TweenPosition index 1; ResetTube follows 0.8 s later.
    /// </summary>
    public void TubeBackToTray()
    {

        CancelInvoke("TubeBackToTray");

        tube.transform.Find("spill").gameObject.SetActive(false);
        tube.GetComponent<Image>().sprite = tubeSprite;
        tube.GetComponent<Image>().SetNativeSize();
        tube.GetComponents<TweenPosition>()[1].from =tube.transform.localPosition;
        tube.GetComponents<TweenPosition>()[1].ResetAndPlay();

        Invoke("ResetTube", 0.8f);

    }

    /// <summary>
    /// Re-enables the tube for its next use, or locks it once both spots have cream. For example,
    /// if spot two finishes at t=0, the tube returns at 4.5 s, is reset at 5.3 s, the cream fades
    /// at 6.5 s, and the plaster tray arrives at 8.0 s.
    /// </summary>
    public void ResetTube() {

        CancelInvoke("ResetTube");

        tube.GetComponent<UIDragObject>().enabled = true;
        tube.GetComponent<ToolController  >().enabled = true;
        tube.GetComponent<BoxCollider2D>().enabled = true;
        if (isTubeOne && isTubeTwo) {
            tube.GetComponent<UIDragObject>().enabled = false;
            tube.GetComponent<ToolController>().enabled = false;
            tube.GetComponent<BoxCollider2D>().enabled = false;
            Invoke("CreamDisappear", 1.2f);

        }

    }

    /// <summary>
    /// Spot-two counterpart of OnTubeOneAppear; it turns off pimpleOne's collider instead of
    /// pimpleTwo's.
    /// </summary>
    public void OnTubeTwoAppear()
    {
        tube.transform.Find("spill").gameObject.SetActive(true);
        tube.transform.Find("spill").gameObject.GetComponent<TweenScale>().ResetAndPlay();

        pimpleOne.GetComponent<BoxCollider2D>().enabled = false;

        tubeTwo.GetComponent<Image>().CrossFadeAlpha(1f, 5.5f, true);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.tubeCream);
        isTubeTwo = true;

		Invoke ("TubeBackToTrayAgain", 4.5f);

    }
    /// <summary>
    /// Identical to TubeBackToTray except that it chains to ResetTubeAgain, so each spot keeps its
    /// own Invoke names.
    /// </summary>
    public void TubeBackToTrayAgain()
    {
        CancelInvoke("TubeBackToTrayAgain");

        tube.transform.Find("spill").gameObject.SetActive(false);
        tube.GetComponent<Image>().sprite = tubeSprite;
        tube.GetComponent<Image>().SetNativeSize();
        tube.GetComponents<TweenPosition>()[1].from = tube.transform.localPosition;
        tube.GetComponents<TweenPosition>()[1].ResetAndPlay();

        Invoke("ResetTubeAgain", 0.8f);

    }

    /// <summary>
    /// Same completion rule as ResetTube; whichever of the two finishes second triggers
    /// CreamDisappear.
    /// </summary>
    public void ResetTubeAgain()
    {
        CancelInvoke("ResetTubeAgain");

        tube.GetComponent<UIDragObject>().enabled = true;
        tube.GetComponent<ToolController>().enabled = true;
        tube.GetComponent<BoxCollider2D>().enabled = true;
        if (isTubeOne && isTubeTwo)
        {
            tube.GetComponent<UIDragObject>().enabled = false;
            tube.GetComponent<ToolController>().enabled = false;
            tube.GetComponent<BoxCollider2D>().enabled = false;
            Invoke("CreamDisappear", 1.2f);

        }

    }

    /// <summary>
    /// Fades both cream overlays out over 1.5 s, the same delay used before the plaster tray is
    /// readied.
    /// </summary>
    public void CreamDisappear() {
        CancelInvoke("CreamDisappear");
        tubeOne.GetComponent<Image>().CrossFadeAlpha(0f, 1.5f, true);
        tubeTwo.GetComponent<Image>().CrossFadeAlpha(0f, 1.5f, true);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.popUpSound);

        tray.GetComponent<TweenPosition>().PlayReverse();
        Invoke("ReadyTrayForPlaster", 1.5f);
    }
    /// <summary>
    /// Turns the pimple colliders back on because the cream step had turned one of them off.
    /// </summary>
    public void ReadyTrayForPlaster() {
        tube.SetActive(false);
        plaster.SetActive(true);
        pointerHandOne.SetActive(true);
        pointerHnadTwo.SetActive(true);
        pimpleOne.GetComponent<BoxCollider2D>().enabled = true;
        pimpleTwo.GetComponent<BoxCollider2D>().enabled = true;
        tray.GetComponent<TweenPosition>().PlayForward();

    }
	/// <summary>
	/// Advances to injections without reading any flag; Start clears isPlasticOne and isPlasticTwo
	/// on GameManager, but this method checks neither.
	/// </summary>
	public void PlasterTrayReverse()
	{
		tray.GetComponent<TweenPosition> ().PlayReverse ();
		Invoke ("ReadyTrayForInjection", 1.5f);
	}
	/// <summary>
	/// Shows all three injection pointers together, since RestInjectionAll waits for all three
	/// injection flags.
	/// </summary>
	public void ReadyTrayForInjection()
	{
		plaster.SetActive(false);
		injection.SetActive (true);
        injectionPointerOne.SetActive(true);
        injectionPointerTwo.SetActive(true);
        injectionPointerThree.SetActive(true);
		tray.GetComponent<TweenPosition> ().PlayForward ();
	}

	/// <summary>
	/// Restarts the sprite animation from its first frame so every injection plays in full; the
	/// needle returns 1.5 s later.
	/// </summary>
	public void InjectionAnimationPlay()
	{
		CancelInvoke ("InjectionAnimationPlay");
		injection.GetComponent<SpriteAnimation> ().ResetToBeginning ();
		injection.GetComponent<SpriteAnimation>().Play ();
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.injectionSound);
        Invoke ("ResetInJectionPosition", 1.5f);

    }
    /// <summary>
    /// Timeline per injection: tilt at 0 s, animation and sound at 1.5 s, return at 3.0 s.
    /// </summary>
    public void TweenRotationPlay() {
		injection.GetComponents<TweenRotation>()[0].PlayForward();
        Invoke("InjectionAnimationPlay", 1.5f);
    }

    /// <summary>
    /// Glides back from the current position and plays the tilt in reverse, so the needle ends in
    /// its tray pose.
    /// </summary>
    public void ResetInJectionPosition() {
        injection.GetComponents<TweenPosition>()[2].from = injection.transform.localPosition;
        injection.GetComponents<TweenPosition>()[2].ResetAndPlay();
		injection.GetComponents<TweenRotation>()[0].PlayReverse();
	}
	/// <summary>
	/// Re-enables the syringe after each shot and resets its animation. It finishes the step only
	/// when GameManager reports all three injection flags true; this class itself only clears them
	/// in Start.
	/// </summary>
	public void RestInjectionAll()
	{
		injection.GetComponent<BoxCollider2D> ().enabled = true;
		injection.GetComponent<ToolController> ().enabled = true;
        injection.GetComponent<UIDragObject>().enabled = true;
		injection.GetComponent<SpriteAnimation> ().ResetToBeginning ();
		if (Singleton<GameManager>.Instance.isInJectionTwo && Singleton<GameManager>.Instance.isInjectionOne && Singleton<GameManager>.Instance.isInJectionThree) {
			injection.GetComponent<BoxCollider2D> ().enabled = false;
			injection.GetComponent<ToolController> ().enabled = false;
            injection.GetComponent<UIDragObject>().enabled = false;
            ReturnTrayWithInjection();
        }


	}

    public void ReturnTrayWithInjection() {
		
		tray.GetComponent<TweenPosition>().PlayReverse();
        Invoke("ReadyTrayWithLaser", 1.5f);
    }
    /// <summary>
    /// Cancels any pending duplicate call, then swaps the syringe for the laser tool and shows its
    /// pointer.
    /// </summary>
    public void ReadyTrayWithLaser() {
		CancelInvoke ("ReadyTrayWithLaser");
        injection.SetActive(false);
        laserTool.SetActive(true);
        laserPointer.SetActive(true);
		tray.GetComponent<TweenPosition>().PlayForward();
    }
    /// <summary>
    /// LaserTurnOff is scheduled at 6 s, which is exactly when the last scar fade in
    /// RemoveScarOnFace ends.
    /// </summary>
    public void LaserAppear() {
        Invoke("LaserTurnOff", 6f);
        StartCoroutine(RemoveScarOnFace());
    }

	/// <summary>
	/// Dims the seven scars to alpha 0.3 at 0.5, 1.0, 2.0, 3.5, 4.0, 5.0 and 5.5 s, each over 0.5
	/// s, leaving faint marks that the machine passes later fade to 0. WaitForSeconds uses scaled
	/// time, and the coroutine stops if this object is deactivated.
	/// </summary>
	private IEnumerator RemoveScarOnFace()
	{
		yield return new WaitForSeconds (0.5f);

		scarOnFace [0].GetComponent<Image> ().CrossFadeAlpha (0.3f, 0.5f, true);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.laserMachine2);
		scarOnFace [1].GetComponent<Image> ().CrossFadeAlpha (0.3f, 0.5f, true);
		yield return new WaitForSeconds (1f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.laserMachine2);
		scarOnFace [2].GetComponent<Image> ().CrossFadeAlpha (0.3f, 0.5f, true);
		yield return new WaitForSeconds (1.5f);
		scarOnFace [3].GetComponent<Image> ().CrossFadeAlpha (0.3f, 0.5f, true);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.laserMachine2);
		scarOnFace [4].GetComponent<Image> ().CrossFadeAlpha (0.3f, 0.5f, true);
		yield return new WaitForSeconds (1f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.laserMachine2);
		scarOnFace [5].GetComponent<Image> ().CrossFadeAlpha (0.3f, 0.5f, true);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.laserMachine2);
		scarOnFace [6].GetComponent<Image> ().CrossFadeAlpha (0.3f, 0.5f, true);




	}

    /// <summary>
    /// Disabling the Animator freezes the laser in place and the "laser" child is hidden before the
    /// tool glides back from its current position; the tray leaves 1 s later.
    /// </summary>
    public void LaserTurnOff() {

        CancelInvoke("LaserTurnOff");

        laserTool.GetComponent<Animator>().enabled = false;
        laserTool.transform.Find("laser").gameObject.SetActive(false);
        laserTool.GetComponents<TweenPosition>()[1].from = laserTool.transform.localPosition;
        laserTool.GetComponents<TweenPosition>()[1].PlayForward();

        Invoke("TrayReturnWithLaser", 1f);

    }
    /// <summary>
    /// Tray out, then ResetTrayWithMachine after 1 s, which is shorter than the 1.5 s used between
    /// the other tools.
    /// </summary>
    public void TrayReturnWithLaser() {
        CancelInvoke("TrayReturnWithLaser");
        tray.GetComponent<TweenPosition>().PlayReverse();
        Invoke("ResetTrayWithMachine", 1f);
    }

    /// <summary>
    /// Both machine variants appear with three pointers, one for each scar group the machine
    /// clears.
    /// </summary>
    public void ResetTrayWithMachine() {

        CancelInvoke("ResetTrayWithMachine");

        laserTool.SetActive(false);
        machine.SetActive(true);
        machine2.SetActive(true);
        machinePointerOne.SetActive(true);
        machinePointerTwo.SetActive(true);
        machinePointerThree.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();

    }

    /// <summary>
    /// One machine pass: the selected variant's image plays its scale tween, scars 5 and 6 fade to
    /// 0 over 1.5 s, and the machine returns after 3 s. The two sibling methods do the same for
    /// scars 3 and 4 and for scars 0 to 2.
    /// </summary>
    public void MachineRotateAndImageScale() {
		if (checkMachine == 1) {
			imageOne.GetComponents<TweenScale>()[1].PlayForward();

		} else {
			imageOne2.GetComponents<TweenScale> () [1].PlayForward ();
		}

        scarOnFace[5].GetComponent<Image>().CrossFadeAlpha(0f, 1.5f, true);
        scarOnFace[6].GetComponent<Image>().CrossFadeAlpha(0f, 1.5f, true);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.laserMachine);
		Invoke ("MachineBackToTray", 3f);
    }

    public void MachineRotateAndImageScaleAgain()
    {
		if (checkMachine == 1) {
			imageOne.GetComponents<TweenScale>()[1].PlayForward();

		} else {
			imageOne2.GetComponents<TweenScale> () [1].PlayForward ();
		}

        scarOnFace[3].GetComponent<Image>().CrossFadeAlpha(0f, 1.5f, true);
        scarOnFace[4].GetComponent<Image>().CrossFadeAlpha(0f, 1.5f, true);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.laserMachine);
        Invoke("MachineBackToTray", 3f);

    }

	public void MahineImageOneAppear()
	{
		if (checkMachine == 1) {
			imageOne.GetComponents<TweenScale>()[1].PlayForward();

		} else {
			imageOne2.GetComponents<TweenScale> () [1].PlayForward ();
		}

        scarOnFace[0].GetComponent<Image>().CrossFadeAlpha(0f, 1.5f, true);
        scarOnFace[1].GetComponent<Image>().CrossFadeAlpha(0f, 1.5f, true);
        scarOnFace[2].GetComponent<Image>().CrossFadeAlpha(0f, 1.5f, true);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.laserMachine);
		Invoke ("MachineBackToTray", 3f);
	}

    /// <summary>
    /// Plays both rotation tweens in reverse and glides the machine back from its current position;
    /// disabling scale tween 1 and rewinding tween 0 readies the image for the next pass.
    /// </summary>
    public void MachineBackToTray() {
        CancelInvoke("MachineBackToTray");
		if (checkMachine == 1) {
			machine.GetComponents<TweenRotation> () [0].PlayReverse ();
			machine.GetComponents<TweenRotation> () [1].PlayReverse ();
			machine.GetComponents<TweenPosition> () [1].from = machine.transform.localPosition;
			machine.GetComponents<TweenPosition> () [1].ResetAndPlay ();
			imageOne.GetComponents<TweenScale> () [1].enabled = false;
			imageOne.GetComponents<TweenScale> () [0].ResetToBeginning ();
		} else {
			machine2.GetComponents<TweenRotation> () [0].PlayReverse ();
			machine2.GetComponents<TweenRotation> () [1].PlayReverse ();
			machine2.GetComponents<TweenPosition> () [1].from = machine2.transform.localPosition;
			machine2.GetComponents<TweenPosition> () [1].ResetAndPlay ();
			imageOne2.GetComponents<TweenScale> () [1].enabled = false;
			imageOne2.GetComponents<TweenScale> () [0].ResetToBeginning ();

		}


    }

	public void checkMachineIndex()
	{
		checkMachine = 2;
	}
    /// <summary>
    /// The counter goes up before the variant check, so passes made with either machine count
    /// toward the same total. Calls 1 and 2 only re-enable the tool; call 3 locks it, hides the
    /// pimples and plasters, and ends the level after 2 s. Because the test is ==, a fourth call
    /// would only re-enable the tool.
    /// </summary>
    public void MachineReset() {
        machineCounter++;
		if (checkMachine == 1) {
			machine.GetComponent<BoxCollider2D> ().enabled = true;
			machine.GetComponent<ToolController> ().enabled = true;
			machine.GetComponent<UIDragObject> ().enabled = true;
			if (machineCounter == 3) {
				machine.GetComponent<BoxCollider2D> ().enabled = false;
				machine.GetComponent<ToolController> ().enabled = false;
				machine.GetComponent<UIDragObject> ().enabled = false;
				tray.GetComponent<TweenPosition> ().PlayReverse ();

				pimpleOne.SetActive (false);
				pimpleTwo.SetActive (false);
				plasterOne.SetActive (false);
				plasterTwo.SetActive (false);
				Invoke ("BackToLevelSelection", 2f);
			}

		} else {
			machine2.GetComponent<BoxCollider2D> ().enabled = true;
			machine2.GetComponent<ToolController> ().enabled = true;
			machine2.GetComponent<UIDragObject> ().enabled = true;
			if (machineCounter == 3) {
				machine2.GetComponent<BoxCollider2D> ().enabled = false;
				machine2.GetComponent<ToolController> ().enabled = false;
				machine2.GetComponent<UIDragObject> ().enabled = false;
				tray.GetComponent<TweenPosition> ().PlayReverse ();

				pimpleOne.SetActive (false);
				pimpleTwo.SetActive (false);
				plasterOne.SetActive (false);
				plasterTwo.SetActive (false);
				Invoke ("BackToLevelSelection", 2f);
			}


	
		}
    }

    /// <summary>
    /// A missing "RemoveAds" key reads as 0, so the interstitial shows unless a nonzero value was
    /// stored. The timer is then stopped and the report shown; a visible report is also what blocks
    /// the quit popup in OnBackBtnPress.
    /// </summary>
    public void BackToLevelSelection()
    {
        CancelInvoke("BackToLevelSelection");

        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        TimeManager._instance.stopC();
        TimeManager._instance.timerScar.SetActive(false);
        watchVideoButtonHolder._instance.boosterBtnScar.SetActive(false);
        watchVideoButtonHolder._instance.inAppButton.SetActive(false);
		report.SetActive (true);
		GA_Analytics.GamePlayComplete (3);
		backButton.SetActive (false);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button1);
	}
    /// <summary>
    /// Stores the next-level unlock flag and saves PlayerPrefs to disk before leaving for level
    /// selection.
    /// </summary>
    public void OnNextButtonPress()
    {
        PlayerPrefs.SetInt("levelFour", 1);
        PlayerPrefs.Save();
        watchVideoButtonHolder._instance.inAppButton.SetActive(true);
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button3);
        Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.LevelSelectionScene);
    }

    /// <summary>
    /// Always hides the timer and booster UI, but pushes the quit popup only while the report is
    /// not showing, so Back after completion does nothing further.
    /// </summary>
    public  override void  OnBackBtnPress()
	{
		TimeManager._instance.timerScar.SetActive(false);
		watchVideoButtonHolder._instance.boosterBtnScar.SetActive(false);
		watchVideoButtonHolder._instance.inAppButton.SetActive(false);

		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button1);

		if (!report.activeSelf) {
			Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.QuitPopUp);
		}


	}

	/// <summary>
	/// isBack is cleared on first use and set again only in Start, so repeated presses call
	/// OnBackBtnPress once per level start.
	/// </summary>
	public void LevelBack()
	{
		if (Singleton<GameManager>.Instance.isBack) {

			Singleton<GameManager>.Instance.isBack = false;
			OnBackBtnPress ();
		}
	}

	/// <summary>
	/// When a rewarded video is available, the booster panel opens whether or not the scar level is
	/// active, but the analytics events are logged only when it is; otherwise the no-video panel
	/// opens instead.
	/// </summary>
	public void boosterWatchVideoButton()
	{
		if (ConsoliAds.Instance.IsRewardedVideoAvailable (0)) 
		{ 
			if (TimeManager._instance.scar != null && TimeManager._instance.scar.activeInHierarchy) 
			{ 
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("UI_Navigation:ScarSurgery:Booster_Btn:Clicked");
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("UI_Navigation:ScarSurgery:BoosterPanel:Opened");

			} 
			watchVideoButtonHolder._instance.watchVideoBoosterButton.SetActive (true);
			watchVideoButtonHolder._instance.watchVideoBoosterPanel.SetActive (true); 
		}
		else 
		{ 
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("UI_Navigation:ScarSurgery:Booster_Btn:Clicked");
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("UI_Navigation:ScarSurgery:NoRewardedVideoAvailablePanel:Opened");
			watchVideoButtonHolder._instance.watchVideoBoosterButton.SetActive (false); 
			watchVideoButtonHolder._instance.noRewardedPanel.SetActive (true);
		}
	}

    /// <summary>
    /// Same availability branching as boosterWatchVideoButton, for the scar upgrade button and
    /// panel.
    /// </summary>
    public void scarUpgradeWatchVideoButton() {
		if (ConsoliAds.Instance.IsRewardedVideoAvailable (0)) 
		{ 
			if (TimeManager._instance.scar != null && TimeManager._instance.scar.activeInHierarchy) 
			{ 
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("UI_Navigation:ScarSurgery:Upgrade_Btn:Clicked");
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("UI_Navigation:ScarSurgery:UpgradePanel:Opened");

			} 
			watchVideoButtonHolder._instance.watchVideoScarUpgradeButton.SetActive (true);
			watchVideoButtonHolder._instance.watchVideoScarUpgradePanel.SetActive (true); 
		}
		else 
		{ 
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("UI_Navigation:ScarSurgery:Upgrade_Btn:Clicked");
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("UI_Navigation:ScarSurgery:NoRewardedVideoAvailablePanel:Opened");
			watchVideoButtonHolder._instance.watchVideoScarUpgradeButton.SetActive (false); 
			watchVideoButtonHolder._instance.noRewardedPanel.SetActive (true);
		}
    }
	/// <summary>
	/// Counterpart of checkIodineIndex that puts the first iodine variant back in use.
	/// </summary>
	public void IndexIodine1()
	{
		checkIodine = 1;
	}
	public void IndexScissor1()
	{
		checkScissor = 1;
	}
	public void IndexMachine1()
	{
		checkMachine = 1;
	}
	/// <summary>
	/// Runs whenever this object is deactivated or destroyed, so leaving the level by any route
	/// hides the timer holder and booster and stops the TimeManager timer.
	/// </summary>
	public void OnDisable()
	{
		timeHolder.SetActive (false);
		watchVideoButtonHolder._instance.boosterScar.SetActive (false);
		TimeManager._instance.stopC ();

	}

	/// <summary>
	/// The countdown starts here rather than in Start, so level time runs only after the player
	/// closes the objective panel.
	/// </summary>
	public void ObjectiveDismiss()
	{
		TimeManager._instance.StartTimeCourtine (activtiTime, activityText);

    }
}
