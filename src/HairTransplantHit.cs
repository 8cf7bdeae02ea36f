/*
 * Handles 2D trigger contacts between surgery tools and the "headHit" and "skin" zones, matching
 * zone and tool purely by name. Each matched branch hides the hair pointer, switches off the
 * tool's collider, ToolController and drag component, and replays its first position tween from
 * the drop point. Some branches also play a rotation tween, a sound, or enable a sprite animation.
 * The trimmer, cutter, iodine, scissor and needle branches read the tool's current sprite name and
 * pass one of two inspector-assigned objects to eventDestroyer, which strips their drag and
 * event-trigger components and stops them catching raycasts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HairTransplantHit : MonoBehaviour
{
    public GameObject hairPointer;
    public GameObject trimmer;
    public GameObject trimmer2;
    public GameObject iodine;
    public GameObject iodine2;
    public GameObject needle;
    public GameObject needle2;
    public GameObject cutter;
    public GameObject cutter2;
    public GameObject scissor;
    public GameObject scissor2;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log (name + " collide with " + other.name);

        // The marker is handled on headHit; its first rotation tween plays forward after the
        // position tween has restarted.
        if (this.name.Equals ("headHit") && other.name.Equals ("1_Marker") ) 
        {

            hairPointer.SetActive (false);
            Debug.Log ("am hit ...");
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition>()[0].ResetAndPlay();

			other.GetComponents<TweenRotation>()[0].PlayForward ();

        }
        // Zone and tool names are compared exactly, so a contact that matches no pair here only
        // produces the log line above.
        if (this.name.Equals ("skin") && other.name.Equals ("2_Trimmer") ) 
        {

            hairPointer.SetActive (false);
            Debug.Log ("am hit ...");
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;

			other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition>()[0].ResetAndPlay();

			Debug.Log (other.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite.name);

			// The sprite name picks which trimmer object gets locked: "1-trimmer" selects
			// trimmer2, any other name selects trimmer. The tool needs an Image with a sprite, as
			// neither is null-checked.
			if (other.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite.name == "1-trimmer") {
				Debug.Log ("DESTROYING");
				eventDestroyer(trimmer2);
			}
			else {
				Debug.Log ("DESTROYING 1");

				eventDestroyer(trimmer);

			}
        }

        if (this.name.Equals ("skin") && other.name.Equals ("3_Cutter") ) 
        {

            hairPointer.SetActive (false);
            Debug.Log ("am hit ...");
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;

			other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition>()[0].ResetAndPlay();

            // The cutter also plays its rotation tween forward; the sprite check below picks
            // cutter2 for "4-cutter" and cutter otherwise.
            other.GetComponents<TweenRotation> () [0].PlayForward ();

			Debug.Log (other.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite.name);

			if (other.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite.name == "4-cutter") {
				Debug.Log ("DESTROYING");

				eventDestroyer(cutter2);


			}
			else {
				Debug.Log ("DESTROYING 1");

				eventDestroyer(cutter);

			}

        }

        if (this.name.Equals ("skin") && other.name.Equals ("3_Iodine") ) 
        {

            hairPointer.SetActive (false);
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;
            // For iodine the rotation tween is started before the position tween's start is reset;
            // both are started in this same call.
            other.GetComponents<TweenRotation> () [0].PlayForward ();
			other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition>()[0].ResetAndPlay();

			Debug.Log (other.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite.name);

			if (other.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite.name == "3-iodine-state-2") {
				Debug.Log ("DESTROYING");

				eventDestroyer (iodine2);

			}
			else {
				Debug.Log ("DESTROYING 1");

				eventDestroyer (iodine);
			}
        }

        // The scissor plays no rotation tween; it only moves back and then locks scissor2 or
        // scissor by sprite name.
        if (this.name.Equals ("skin") && other.name.Equals ("4_Scissor") ) 
        {

            hairPointer.SetActive (false);
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;

			other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition>()[0].ResetAndPlay();
			Debug.Log (other.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite.name);

			if (other.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite.name == "4-scissor") {
				Debug.Log ("DESTROYING");
				eventDestroyer (scissor2);
			}
			else {
				Debug.Log ("DESTROYING 1");

				eventDestroyer (scissor);
			}
        }

        if (this.name.Equals ("skin") && other.name.Equals ("5_Plate") ) 
        {

            hairPointer.SetActive (false);
			// The plate plays the tubeCream clip through the SoundManager singleton and has no
			// sprite check, so no tool object is locked.
			Singleton<SoundManager>.Instance.PlayOneShots (Singleton<SoundManager>.Instance.tubeCream);
			other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition>()[0].ResetAndPlay();
        }


        if (this.name.Equals ("skin") && other.name.Equals ("6_needle") ) 
        {

            hairPointer.SetActive (false);
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;

			other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition>()[0].ResetAndPlay();

			Debug.Log (other.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite.name);

			// A sprite named exactly "needle" selects needle2; any other name selects needle.
			if (other.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite.name == "needle") {
				Debug.Log ("DESTROYING");
				eventDestroyer (needle2);
			}
			else 
			{

				Debug.Log ("DESTROYING 1");

				eventDestroyer (needle);
			}
        }

        if (this.name.Equals ("headHit") && other.name.Equals ("7_Machine") ) 
        {

            hairPointer.SetActive (false);
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition>()[0].ResetAndPlay();
			// The machine restarts its rotation tween from the beginning with ResetAndPlay, where
			// the other branches call PlayForward, and then turns on its SpriteAnimation.
			other.GetComponents<TweenRotation>()[0].ResetAndPlay();
            other.GetComponent<SpriteAnimation> ().enabled = true;
        }

        if (this.name.Equals ("headHit") && other.name.Equals ("8_HairMachine") ) 
        {

            hairPointer.SetActive (false);
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition>()[0].ResetAndPlay();
			other.GetComponents<TweenRotation>()[0].PlayForward();
        }
    }
		
	/// <summary>
	/// Locks a tool for good: UIDragObject and EventTrigger are removed rather than disabled, and
	/// raycastTarget is turned off so the Image ignores pointer input. Destroy takes effect at the
	/// end of the frame, so both components still exist for the rest of this call. The tool must
	/// carry an Image, or the raycastTarget line throws.
	/// </summary>
	public void eventDestroyer(GameObject tool)
	{
		Destroy (tool.GetComponent<UIDragObject> ());
		tool.GetComponent<UnityEngine.UI.Image> ().raycastTarget = false;
		Debug.Log (tool.name);
		Destroy (tool.GetComponent<UnityEngine.EventSystems.EventTrigger> ());
	}
		
}
