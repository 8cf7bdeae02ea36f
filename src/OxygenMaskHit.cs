/*
 * Drives the nose surgery steps. The "noseHit" target recognises each numbered tool by its
 * GameObject name, hides the pointer hand, stops the tool from being dragged or colliding, and
 * sends it along a TweenPosition that starts from where it was dropped. For several tools, the
 * dropped tool's sprite name picks one of two inspector references. That reference is passed to
 * eventDestroyer, which strips its dragging and event handling. The injection step chains two
 * delayed calls through tempObj: InjectionAnimation runs 1.5 s after the hit and InjectionReturn 1
 * s later. The clipper steps also set flags on GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OxygenMaskHit : MonoBehaviour {


	/// <summary>
	/// Holds the injection tool between the trigger and the two delayed calls.
	/// </summary>
	public GameObject tempObj;
	public GameObject pointedHand;
	/// <summary>
	/// In each pair, the reference ending in 2 is chosen when the sprite name matches. For example,
	/// an iodine showing "4-iodine" disables iodine2 and hides its third child, while any other
	/// sprite disables iodine.
	/// </summary>
	public GameObject iodine;
	public GameObject iodine2;
	public GameObject scissor;
	public GameObject scissor2;
	public GameObject cutter;
	public GameObject cutter2;
	public GameObject needle;
	public GameObject needle2;
	public GameObject clipperOne;
	public GameObject clipperOne2;
	/// <summary>
	/// clipperTweo goes with clipperOne in the else branches; clipperTwo2 goes with clipperOne2.
	/// </summary>
	public GameObject clipperTweo;
	public GameObject clipperTwo2;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Handles oxygen mask collisions
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter2D(Collider2D other){

		Debug.Log(name+" collide with "+other.name);

		// The mask and the scissor keep their ToolController enabled; only dragging and the
		// collider are switched off.
		if (name.Equals ("noseHit") && other.name.Equals ("1_OxygenMask")) {
			Singleton<SoundManager>.Instance.PlayOneShots (Singleton<SoundManager>.Instance.bandageApply);

			// Hide the pointer hand
			pointedHand.SetActive(false);

			Debug.Log ("yes");
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;

			other.GetComponents<TweenPosition> () [0].PlayForward ();

		}

		if (name.Equals ("noseHit") && other.name.Equals ("2_Marker")) {
			// Hide the pointer hand
			pointedHand.SetActive(false);

			// Rotate the marker maunally
			other.GetComponent<TweenRotation>().PlayForward ();
			other.GetComponent<ToolController>().enabled = false;
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;

			// The marker uses its second position tween, so it needs at least two.
			other.GetComponents<TweenPosition> () [1].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [1].PlayForward ();

		}

		if (name.Equals ("noseHit") && other.name.Equals ("3_Iodine")) {
			pointedHand.SetActive(false);
			other.GetComponent<ToolController>().enabled = false;
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].PlayForward ();
			// GetChild(2) needs iodine2 to have at least three children; the other pairs use
			// GetChild(1).
			if (other.gameObject.GetComponent<Image> ().sprite.name == "4-iodine") {
				eventDestroyer (iodine2);
				iodine2.transform.GetChild (2).gameObject.SetActive (false);
			} else {
				eventDestroyer (iodine);
			}
		}

		if (name.Equals ("noseHit") && other.name.Equals ("4_Scissor")) {
			pointedHand.SetActive(false);
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].PlayForward ();
			if (other.gameObject.GetComponent<Image> ().sprite.name == "5-scissor") {
				eventDestroyer (scissor2);
				scissor2.transform.GetChild (1).gameObject.SetActive (false);
			} else {
				eventDestroyer (scissor);
			}
		}

		if (name.Equals ("noseHit") && other.name.Equals ("5_Injection")) {
			pointedHand.SetActive(false);
			other.GetComponent<TweenRotation> ().PlayForward ();
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].PlayForward ();
			tempObj = other.gameObject;
			// The injection animation starts 1.5 s after the hit, and the return move follows 2.5
			// s after the hit.
			Invoke ("InjectionAnimation", 1.5f);
		}

		if (name.Equals ("noseHit") && other.name.Equals ("6_Cutter")) {
			pointedHand.SetActive(false);
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			// The cutter uses its second position tween, like the marker.
			other.GetComponents<TweenPosition> () [1].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [1].PlayForward ();
			other.GetComponent<TweenRotation> ().PlayForward ();
			if (other.gameObject.GetComponent<Image> ().sprite.name == "7-cutter") {
				eventDestroyer (cutter2);
				cutter2.transform.GetChild (1).gameObject.SetActive (false);
			} else {
				eventDestroyer (cutter);
			}
		}

		if (name.Equals ("noseHit") && other.name.Equals ("7_ClipperOne")) {
			pointedHand.SetActive(false);
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].PlayForward ();
			// Set whatever the sprite. Both branches disable both clipper references of one pair,
			// so either clipper step can use up that pair.
			Singleton<GameManager>.Instance.isClipperOne = true;
			if (other.gameObject.GetComponent<Image> ().sprite.name == "9-1clliper") {
				eventDestroyer (clipperOne2);
				eventDestroyer (clipperTwo2);
			} else {
				eventDestroyer (clipperOne);
				eventDestroyer (clipperTweo);
			}
		}

		if (name.Equals ("noseHit") && other.name.Equals ("8_ClipperTwo")) {
			pointedHand.SetActive(false);
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].PlayForward ();
			// sets clipper two true
			Singleton<GameManager>.Instance.isClipperTwo = true;
			if (other.gameObject.GetComponent<Image> ().sprite.name == "9-2clliper") {
				eventDestroyer (clipperOne2);
				eventDestroyer (clipperTwo2);
				// Only this step hides a child of clipperTwo2; the ClipperOne step hides none.
				clipperTwo2.transform.GetChild (1).gameObject.SetActive (false);
			} else {
				eventDestroyer (clipperOne);
				eventDestroyer (clipperTweo);
			}
		}

		if (name.Equals ("noseHit") && other.name.Equals ("9_Stitches")) {
			pointedHand.SetActive(false);
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;

			other.GetComponents<TweenPosition> () [0].PlayForward ();
			other.GetComponents<TweenRotation> () [0].PlayForward ();
			if (other.gameObject.GetComponent<Image> ().sprite.name == "11-needle-onskin") {
				eventDestroyer (needle2);
				needle2.transform.GetChild (1).gameObject.SetActive (false);
			} else {
				eventDestroyer (needle);
			}
		}
	}

	public void InjectionAnimation(){
		// Clears any duplicate pending call before enabling the sprite animation and scheduling
		// the return 1 s later.
		CancelInvoke ("InjectionAnimation");
		tempObj.GetComponent<SpriteAnimation> ().enabled = true;
		Singleton<SoundManager>.Instance.PlayOneShots (Singleton<SoundManager>.Instance.injectionSound);
		Invoke ("InjectionReturn", 1f);
	}

	public void InjectionReturn(){
		CancelInvoke ("InjectionReturn");
		// The tool's second position tween starts from where the first one left it, so the tool
		// moves on without a jump.
		tempObj.GetComponents<TweenPosition> () [1].from = tempObj.transform.localPosition;
		tempObj.GetComponents<TweenPosition> () [1].PlayForward ();
	}
	/// <summary>
	/// After dropping in manager , the previous one will get destroyed
	/// </summary>
	/// <param name="a">The tool object.</param>
	public void eventDestroyer(GameObject a){
		
		// Unity removes the component at the end of the frame. Together with turning off
		// raycastTarget and removing the EventTrigger, this leaves the object unable to be dragged
		// or to receive pointer events.
		Destroy (a.GetComponent<UIDragObject> ());
		a.GetComponent<Image> ().raycastTarget = false;
		Debug.Log (a.name);
		Destroy (a.GetComponent<EventTrigger>());
	}
}
