/*
 * Reacts to 2D trigger entries between named target spots and named dragged tools. For each
 * matching name pair it hides the spot's pointer child, turns off the spot's collider and the
 * tool's collider, ToolController and UIDragObject, then plays one of the tool's TweenPosition
 * components from where the tool was dropped. Injection hits also set a per-spot flag on the
 * GameManager singleton. Machine hits pick machine or machine2 from the tool's current sprite name
 * and pass it to eventDestroyer, which strips that object's drag and event-trigger components.
 * Matching depends on exact GameObject names and on the order of the tween components attached to
 * each tool.
 */
using UnityEngine;

public class ScarHit : MonoBehaviour {

    /// <summary>
    /// Handed to eventDestroyer when the machine tool's sprite is not named "3-machine-ontray".
    /// </summary>
    public GameObject machine;
    /// <summary>
    /// Handed to eventDestroyer when the machine tool's sprite is named "3-machine-ontray".
    /// </summary>
    public GameObject machine2;

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}


    /// <summary>
    /// Unity calls this when another 2D collider enters this object's trigger. The checks are
    /// separate ifs keyed only on the two names. Each matching branch turns off both colliders, so
    /// that pair stops raising trigger events while they stay off.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other){



        Debug.Log(this.name + " collide with " + other.name);



        if (this.name.Equals("one") && other.name.Equals("5_Injection"))
        {

            // Every spot, injection or not, needs a child named injectionpointer. Transform.Find
            // returns null when the child is missing, and reading .gameObject on null then throws.
            GameObject touchPointer = this.transform.Find("injectionpointer").gameObject;
            touchPointer.SetActive(false);
            
            this.GetComponent<BoxCollider2D>().enabled = false;

            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            // The tween's start is set to the tool's current local position, so it animates from
            // where the player dropped it. Index 0 is the first TweenPosition in component order
            // on the tool.
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].ResetAndPlay();

            // This flag records the spot named "one"; the other injection spots set their own
            // flags.
            Singleton<GameManager>.Instance.isInjectionOne = true;

        }
        if (this.name.Equals("three") && other.name.Equals("5_Injection"))
        {

            GameObject touchPointer = this.transform.Find("injectionpointer").gameObject;
            touchPointer.SetActive(false);

            this.GetComponent<BoxCollider2D>().enabled = false;

            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            // Each injection spot drives a different TweenPosition on the same tool: "one" uses 0,
            // "three" uses 1 and "two" uses 3. Reordering the tool's components changes which
            // animation plays.
            other.GetComponents<TweenPosition>()[1].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[1].ResetAndPlay();

            Singleton<GameManager>.Instance.isInJectionThree = true;
        }
        if (this.name.Equals("two") && other.name.Equals("5_Injection"))
        {

            GameObject touchPointer = this.transform.Find("injectionpointer").gameObject;
            touchPointer.SetActive(false);

            this.GetComponent<BoxCollider2D>().enabled = false;

            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenPosition>()[3].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[3].ResetAndPlay();

            Singleton<GameManager>.Instance.isInJectionTwo = true;

        }

        // The laser on spot "5" locks the tool and plays its first tween the same way, but sets no
        // GameManager flag.
        if (this.name.Equals("5") && other.name.Equals("6_Laser"))
        {
            GameObject touchPointer = this.transform.Find("injectionpointer").gameObject;
            touchPointer.SetActive(false);
            this.GetComponent<BoxCollider2D>().enabled = false;

            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].ResetAndPlay();
        }

        if (this.name.Equals("hitOne") && other.name.Equals("7_machine"))
        {
            Debug.Log("am in here ...");
            GameObject touchPointer = this.transform.Find("injectionpointer").gameObject;
            touchPointer.SetActive(false);
            this.GetComponent<BoxCollider2D>().enabled = false;

            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].ResetAndPlay();
            Debug.Log(other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name);
            // The sprite name decides which object loses its interaction. For example, a tool
            // showing "3-machine-ontray" disables machine2; any other sprite disables machine.
            if (other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name == "3-machine-ontray")
            {
                eventDestroyer(machine2);
            } else {
                eventDestroyer(machine);
            }
        }

        if (this.name.Equals("hitTwo") && other.name.Equals("7_machine"))
        {
            Debug.Log("am in here too ...");

            GameObject touchPointer = this.transform.Find("injectionpointer").gameObject;
            touchPointer.SetActive(false);
            this.GetComponent<BoxCollider2D>().enabled = false;

            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenPosition>()[2].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[2].ResetAndPlay();
            // On this spot the machine tool plays TweenPosition 2 together with the first
            // TweenRotation. hitThree pairs TweenPosition 3 with the second TweenRotation.
            other.GetComponents<TweenRotation>()[0].ResetAndPlay();
            Debug.Log(other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name);
            if (other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name == "3-machine-ontray")
            {
                eventDestroyer(machine2);
            }
            else {
                eventDestroyer(machine);
            }

        }

        if (this.name.Equals("hitThree") && other.name.Equals("7_machine"))
        {
            Debug.Log("am in here too ...");
            GameObject touchPointer = this.transform.Find("injectionpointer").gameObject;
            touchPointer.SetActive(false);
            this.GetComponent<BoxCollider2D>().enabled = false;

            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenPosition>()[3].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[3].ResetAndPlay();
            other.GetComponents<TweenRotation>()[1].ResetAndPlay();
            Debug.Log(other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name);
            if (other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name == "3-machine-ontray")
            {
                eventDestroyer(machine2);
            } else {
                eventDestroyer(machine);
            }
        }

    }

    /// <summary>
    /// Removes the object's UIDragObject and EventTrigger and sets raycastTarget to false so UI
    /// raycasts no longer hit its Image. Destroy on a component takes effect at the end of the
    /// current frame, not at once.
    /// </summary>
    public void eventDestroyer(GameObject a)
    {
        Destroy(a.GetComponent<UIDragObject>());
        a.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
        Debug.Log(a.name);
        Destroy(a.GetComponent<UnityEngine.EventSystems.EventTrigger>());
    }
}
