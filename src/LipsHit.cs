/*
 * Runs each step of the lips and head procedure that is completed by dropping a tool on a trigger
 * target. On every 2D trigger entry it pairs this object's own name with the entering tool's name.
 * Because each target has one fixed name, at most one branch can run per call. A matching branch
 * hides a guide pointer and turns off the tool's collider, ToolController and UIDragObject so the
 * tool cannot be dragged or hit again. It then replays one of the tool's TweenPosition components,
 * and which tween it picks depends on the target that was hit.
 */
using UnityEngine;

/// <summary>
/// Handles the collisions of the tools on the lips and head
/// </summary>
public class LipsHit : MonoBehaviour {


	/// <summary>
	/// Hidden by the marker match and by all four injection matches.
	/// </summary>
	public GameObject lipsPointer;
	/// <summary>
	/// Hidden only when the towel reaches the sweating drop.
	/// </summary>
	public GameObject headPointer;

	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// I check for collision between each branded tools and their respective spaces
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter2D(Collider2D other){

		Debug.Log(name+" collide with "+other.name);

		// Unlike the injection targets, this target keeps its own collider enabled, so only the
		// marker is blocked from triggering again.
		if (name.Equals ("character") && other.name.Equals ("1_Marker")) {
			lipsPointer.SetActive(false);
			Debug.Log ("am hit ...");
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<ToolController>().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;

			// Setting from to the current local position makes the tween start where the tool was
			// dropped, so it moves on from there instead of jumping to its authored start.
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> ()[0].ResetAndPlay ();

		}

		// Each injection target disables its own collider after a hit, so each of the four spots
		// accepts the same 2_Injection tool once.
		if (name.Equals ("UperOneHit") && other.name.Equals ("2_Injection")) {
			lipsPointer.SetActive(false);
			Debug.Log ("Boom ... i am hit");
			GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<ToolController>().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;

			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> ()[0].ResetAndPlay ();

		}
		if (name.Equals ("UperTwoHit") && other.name.Equals ("2_Injection")) {
			lipsPointer.SetActive(false);
			Debug.Log ("Boom ... i am hit again ");
			GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<ToolController>().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;

			// The tween index tells the four spots apart: 0 and 1 for the upper spots, 4 and 5 for
			// the lower ones. So 2_Injection needs at least six TweenPosition components in the
			// order GetComponents returns them.
			other.GetComponents<TweenPosition> () [1].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [1].ResetAndPlay ();

		}
		if (name.Equals ("lowerOneHit") && other.name.Equals ("2_Injection")) {
			lipsPointer.SetActive(false);
			Debug.Log ("Boom ... i am hit again n again ");
			GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<ToolController>().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;

			other.GetComponents<TweenPosition> () [4].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [4].ResetAndPlay ();

		}

		if (name.Equals ("lowerTwoHit") && other.name.Equals ("2_Injection")) {
			lipsPointer.SetActive(false);
			Debug.Log ("Boom ... i am hit again n again n again");
			GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<ToolController>().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;

			other.GetComponents<TweenPosition> () [5].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [5].ResetAndPlay ();
		}

		if (name.Equals ("sweatingDrop") && other.name.Equals ("3_Towel")) {
			headPointer.SetActive(false);
			Debug.Log ("Boom Boom Boom ... again n again");
			GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<ToolController>().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;

			// As well as the first position tween, the towel plays its second TweenRotation, so it
			// needs at least two.
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
			other.GetComponents<TweenRotation> () [1].PlayForward ();

		}



	}

}
