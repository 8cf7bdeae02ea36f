/*
 * Runs a zoomed nose-surgery scene as a chain of timed steps: the bone hole and glue images start
 * hidden and fade in while the bone cutter and glue gun tween and repeat one-shot sounds, and each
 * step schedules the next with Invoke. The public entry points are called from outside this class;
 * the chains are boneAppear to boneHoleFadeIn to BoneCutterBackToTray, TrayBack to AppearGluGun,
 * GlueAppear to GluAnimationOff, and TrayBackWithGluGun to BonePlatterAppear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NoseSurgeryZoom : BaseMenu {

	public GameObject tray;
	public GameObject boneHole;
	public GameObject boneCutter;
	public GameObject glue;
	public GameObject gluGun;
	public GameObject bonePlatter;
	public GameObject pointerHand;
	// Use this for initialization
	void Awake () {
		// Fading to alpha 0 hides both images while their objects stay active, so the later 4.5
		// second CrossFadeAlpha to 1 can reveal them gradually.
		boneHole.GetComponent<Image> ().CrossFadeAlpha (0, 0.1f, true);
		glue.GetComponent<Image> ().CrossFadeAlpha (0, 0.1f, true);

	}

	void Start(){
		pointerHand.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Seven cutter sounds 0.5 seconds apart cover 3 seconds of the 4.5 second hole fade.
	/// </summary>
	IEnumerator BoneCutterSound(){
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.cutter);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.cutter);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.cutter);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.cutter);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.cutter);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.cutter);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.cutter);

	}

	public void boneHoleFadeIn(){
		// Clears any other pending call of this method, so a repeated boneAppear cannot start the
		// cut twice.
		CancelInvoke ("boneHoleFadeIn");
		// Needs at least three TweenPosition components; index 2 is played here and disabled in
		// BoneCutterBackToTray, and index 1 is the return move.
		boneCutter.GetComponents<TweenPosition> () [2].PlayForward ();
		boneHole.GetComponent<Image> ().CrossFadeAlpha (1, 4.5f, true);
		StartCoroutine (BoneCutterSound ());
		// The 4.5 second delay matches the fade, so the cutter leaves once the hole is fully
		// visible.
		Invoke ("BoneCutterBackToTray", 4.5f);
	}

	public void boneAppear(){
		Invoke ("boneHoleFadeIn", 0.5f);
	}

	public void BoneCutterBackToTray(){
		CancelInvoke ("BoneCutterBackToTray");
		boneCutter.GetComponent<SpriteAnimation>().enabled = false;
		boneCutter.GetComponent<TweenRotation>().enabled = false;
		boneCutter.GetComponents<TweenPosition>()[2].enabled = false;
		// Starting the return tween from the current position keeps the cutter from jumping back
		// to the tween's stored start.
		boneCutter.GetComponents<TweenPosition> () [1].from = boneCutter.transform.localPosition;
		boneCutter.GetComponents<TweenPosition> () [1].PlayForward ();
	}

	public void TrayBack(){
		// The tray slides out now, and 2 seconds later AppearGluGun swaps the tools and plays the
		// tray forward again.
		tray.GetComponent<TweenPosition> ().PlayReverse ();
		Invoke ("AppearGluGun", 2f);
	}

	public void AppearGluGun(){
		CancelInvoke ("AppearGluGun");
		boneCutter.SetActive (false);
		gluGun.SetActive (true);
		pointerHand.SetActive (true);
		tray.GetComponent<TweenPosition> ().PlayForward ();
	}

	/// <summary>
	/// Eight sounds 0.5 seconds apart last 3.5 seconds.
	/// </summary>
	IEnumerator GluGunSound(){
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.gluGun);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.gluGun);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.gluGun);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.gluGun);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.gluGun);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.gluGun);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.gluGun);
		yield return new WaitForSeconds (0.5f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.gluGun);
	}

	public void GlueAppear(){
		glue.GetComponent<Image> ().CrossFadeAlpha (1, 4.5f, true);
		StartCoroutine (GluGunSound ());
		// 6.5 seconds outlasts both the 4.5 second glue fade and the 3.5 seconds of gun sounds.
		Invoke ("GluAnimationOff", 6.5f);

	}

	public void GluAnimationOff(){
		CancelInvoke ("GluAnimationOff");
		gluGun.GetComponent <Animator>().enabled = false;
		// Hides the gun's own child named "glue", not the glue image faded in by GlueAppear.
		gluGun.transform.Find ("glue").gameObject.SetActive (false);
		gluGun.GetComponents<TweenPosition> () [1].from = gluGun.transform.localPosition;
		gluGun.GetComponents<TweenPosition> () [1].PlayForward ();
	}

	public void TrayBackWithGluGun(){
		tray.GetComponent<TweenPosition> ().PlayReverse ();
		Invoke ("BonePlatterAppear", 2f);
	}

	public void BonePlatterAppear(){
		CancelInvoke ("BonePlatterAppear");
		gluGun.SetActive (false);
		bonePlatter.SetActive (true);
		pointerHand.SetActive (true);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.bonePieceAttach);
		tray.GetComponent<TweenPosition> ().PlayForward ();
	}

}
