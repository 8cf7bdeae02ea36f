using UnityEngine;
/// <summary>
/// Handles nose drilling collisions
/// </summary>
public class NoseDrillingHit : MonoBehaviour {


	public GameObject pointerHand;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// I check for collision between each tools and respective spaces in nose drilling
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter2D(Collider2D other){
		Debug.Log(name+" collide with "+other.name);

		// All three tools must hit the object named "clipper"; which tool it is decides what
		// happens.
		if (name.Equals ("clipper") && other.name.Equals ("1_BoneCutter")) {
			// Point to hand
			pointerHand.SetActive(false);
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			// The cutter's sprite animation is enabled only on a hit, so it plays just while the
			// cutter is in place.
			other.GetComponent<SpriteAnimation>().enabled = true;
			other.GetComponent<ToolController>().enabled = false;


			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].PlayForward ();
			other.GetComponents<TweenRotation> () [0].PlayForward ();

			// The "guts" and "glue" children must exist under the tool, or Find returns null and
			// this throws.
			other.transform.Find ("guts").gameObject.SetActive (true);

		}
		if (name.Equals ("clipper") && other.name.Equals ("2_GluGun")) {
			// Point to hand
			pointerHand.SetActive(false);
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<ToolController>().enabled = false;

			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].PlayForward ();
			other.transform.Find ("glue").gameObject.SetActive (true);
		}
		if (name.Equals ("clipper") && other.name.Equals ("3_BonePlatter")) {
			// Point to hand
			pointerHand.SetActive(false);
			other.GetComponent<UIDragObject>().enabled = false;
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<ToolController>().enabled = false;

			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].PlayForward ();
			other.GetComponents<TweenRotation> () [0].PlayForward ();

			// Two seconds after the last tool lands, the mini game closes by itself.
			Invoke ("BackToNoseSurgery", 2f);
		}

	}
	/// <summary>
	/// Automatically call the menu trairs after the completion of nose drilling mini game
	/// </summary>
	public void BackToNoseSurgery(){
		CancelInvoke ("BackToNoseSurgery");
		// This flag is set before the menu is popped, so the surgery menu can read it when it
		// reappears.
		Singleton<GameManager>.Instance.isBackFromNoseSurgeryZoom = true;
		Singleton<MenuManager>.Instance.PopMenu ();
	}
}
