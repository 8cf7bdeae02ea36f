/*
 * Reacts to 2D trigger contacts between draggable tools and target zones, choosing what to do
 * purely by object names. When the object named "level" is hit by a tool named "1" to "5", the
 * machine pointer is hidden. The tool's collider, ToolController and drag component are switched
 * off so it can't be hit or moved again. Its first position tween then replays from where the tool
 * was dropped, together with its first scale tween. A separate name pair handles the cutter
 * meeting the plate.
 */
using UnityEngine;

public class HairSamplingHit : MonoBehaviour
{
    public GameObject pointerToPlate;
    public GameObject pointerToMachine;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {        
        // Every contact is logged before any name check, including contacts that match no branch.
        Debug.Log (name + " collide with " + other.name);

        // The five branches for tools "1" to "5" run the same steps and differ only in the tool
        // name; names are matched exactly and case-sensitively.
        if (this.name.Equals ("level") && other.name.Equals ("1") ) 
        {
            pointerToMachine.SetActive (false);
            Debug.Log ("Am hit bro ...");
            // Turning off the tool's collider stops further trigger contacts from it, and turning
            // off the drag component keeps it from being moved while it tweens.
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;

            // The tween's start is set to the current local position before replaying, so the tool
            // moves from where it was released rather than from its authored start; [0] takes the
            // first TweenPosition and throws if none is attached.
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].ResetAndPlay ();
            other.GetComponents<TweenScale>()[0].ResetAndPlay ();

        }

        if (this.name.Equals ("level") && other.name.Equals ("2") ) 
        {
            pointerToMachine.SetActive (false);
            Debug.Log ("Am hit bro ...");
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;

            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].ResetAndPlay ();
            other.GetComponents<TweenScale>()[0].ResetAndPlay ();

        }

        if (this.name.Equals ("level") && other.name.Equals ("3") ) 
        {
            pointerToMachine.SetActive (false);
            Debug.Log ("Am hit bro ...");
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;

            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].ResetAndPlay ();
            other.GetComponents<TweenScale>()[0].ResetAndPlay ();

        }

        if (this.name.Equals ("level") && other.name.Equals ("4") ) 
        {
            pointerToMachine.SetActive (false);
            Debug.Log ("Am hit bro ...");
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;

            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].ResetAndPlay ();
            other.GetComponents<TweenScale>()[0].ResetAndPlay ();
        }
        if (this.name.Equals ("level") && other.name.Equals ("5") ) 
        {
            pointerToMachine.SetActive (false);
            Debug.Log ("Am hit bro ...");
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;

            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].ResetAndPlay ();
            other.GetComponents<TweenScale>()[0].ResetAndPlay ();
        }

        // Unlike the level branches, this one also disables this object's own collider, so it
        // reacts to the cutter only once, and it plays no scale tween.
        if (this.name.Equals ("somthing") && other.name.Equals ("1_cutter")) {
            pointerToPlate.SetActive (false);
            	GetComponent<BoxCollider2D> ().enabled = false;
            Debug.Log ("Am hit bro ...");
            other.GetComponent<BoxCollider2D> ().enabled = false;
            other.GetComponent<ToolController> ().enabled = false;
            other.GetComponent<UIDragObject> ().enabled = false;

            other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition> () [0].ResetAndPlay ();

        }
    }
}
