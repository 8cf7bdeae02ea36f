/*
 * Handles 2D trigger hits of dragged surgery tools on two spots named "1" and "2". Iodine, scissor
 * and tube hits hide that spot's pointer hand, lock the tool and play a per-spot tween from the
 * drop point. Iodine and tube hits also swap the tool's sprite. Iodine hits bump a static counter
 * that enables both pimple colliders on ScarSurgery's instance on even counts. Plaster hits scale
 * a plaster object, play a sound, set a GameManager flag and schedule PlasticComplete, which sends
 * the plaster tool away once both flags are set. eventDestroyer strips interaction from an object
 * chosen by the tool's sprite name.
 */
using UnityEngine;

public class ScarSurgeryHit : MonoBehaviour {

    /// <summary>
    /// iodineSprite replaces the iodine tool's image when ScarSurgery's checkIodine is 1;
    /// tubeSprite replaces the tube tool's image on either spot.
    /// </summary>
    public Sprite iodineSprite, tubeSprite;
    /// <summary>
    /// plasterOne is scaled by spot "2" and plasterTwo by spot "1"; temp holds the last plaster
    /// tool that touched this component and is read later by PlasticComplete.
    /// </summary>
    public GameObject plasterOne, plasterTwo, temp;
    /// <summary>
    /// Spot "1" hides pointerHandOne and spot "2" hides pointerHnadTwo.
    /// </summary>
    public GameObject pointerHandOne, pointerHnadTwo;
    /// <summary>
    /// iodine2 is disabled when the iodine sprite after the swap is named "1-iodine-state-2",
    /// otherwise iodine; scissor2 and scissor follow the same pattern for the sprite "2-scissor".
    /// </summary>
    public GameObject iodine, iodine2;
    public GameObject scissor, scissor2;

    /// <summary>
    /// Static, so both spots count the iodine hits together; Start sets it back for each round.
    /// </summary>
    private static int iodineCounter = 0;

    // Use this for initialization
    void Start () {
		iodineCounter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Only the tool's name and this spot's name select a branch; each branch is a separate if.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {

        Debug.Log(this.name + " collide with " + other.name);
        if (this.name.Equals("2") && other.name.Equals("1_Iodine"))
        {
            pointerHnadTwo.SetActive(false);
            Debug.Log("i am hit i repeat i am hit");
            // Both branches do the same work. When checkIodine is 1 the sprite comes from this
            // component's iodineSprite; otherwise it comes from
            // UpgradedTools.Instance.iodineSlanted.
            if (ScarSurgery._instance.checkIodine == 1)
            {
                iodineCounter++;
                other.GetComponent<UnityEngine.UI.Image>().sprite = iodineSprite;
                // SetNativeSize resizes the Image to the new sprite's pixel size, since the
                // swapped sprite can differ in size.
                other.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
                other.GetComponent<BoxCollider2D>().enabled = false;
                // Turning off this spot's collider stops it counting iodine again. As a result
                // each spot adds at most one to the counter while its collider stays off.
                GetComponent<BoxCollider2D>().enabled = false;
                other.GetComponent<ToolController>().enabled = false;
                other.GetComponent<UIDragObject>().enabled = false;
                other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
                // Spot "2" moves the iodine tool with TweenPosition 0; spot "1" uses TweenPosition
                // 1 together with TweenRotation 0.
                other.GetComponents<TweenPosition>()[0].PlayForward();

                // Both pimple colliders unlock only on even counts, that is after both spots get
                // iodine.
                if (iodineCounter%2 == 0){
                    ScarSurgery._instance.pimpleOne.GetComponent<BoxCollider2D>().enabled = true;
                    ScarSurgery._instance.pimpleTwo.GetComponent<BoxCollider2D>().enabled = true;
                }
            } else {
                iodineCounter++;
                other.GetComponent<UnityEngine.UI.Image>().sprite = UpgradedTools.Instance.iodineSlanted;
                other.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
                other.GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<BoxCollider2D>().enabled = false;
                other.GetComponent<ToolController>().enabled = false;
                other.GetComponent<UIDragObject>().enabled = false;
                other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
                other.GetComponents<TweenPosition>()[0].PlayForward();

                // Trace: the first iodine hit makes the counter 1, which is odd, so nothing
                // unlocks. The hit on the other spot makes it 2, and both pimple colliders turn
                // on.
                if (iodineCounter % 2 == 0)
                {
                    ScarSurgery._instance.pimpleOne.GetComponent<BoxCollider2D>().enabled = true;
                    ScarSurgery._instance.pimpleTwo.GetComponent<BoxCollider2D>().enabled = true;
                }
            }

            Debug.Log(other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name);
   			// The sprite was swapped above, so this test reads the new sprite's name, not the one
   			// the tool was dragged with.
   			if (other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name == "1-iodine-state-2")
            {
                Debug.Log("DESTROYING");
                eventDestroyer(iodine2);
            } else {
                Debug.Log("DESTROYING 1");
                eventDestroyer(iodine);
            }
        }

		// Same as the spot "2" iodine branch, except for the pointer hand and the tweens played.
		if (this.name.Equals("1") && other.name.Equals("1_Iodine"))
        {
            pointerHandOne.SetActive(false);

            Debug.Log("i am hit i repeat i am hit");
            if (ScarSurgery._instance.checkIodine == 1)
            {
                iodineCounter++;
                other.GetComponent<UnityEngine.UI.Image>().sprite = iodineSprite;
                other.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
                other.GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<BoxCollider2D>().enabled = false;
                other.GetComponent<ToolController>().enabled = false;
                other.GetComponent<UIDragObject>().enabled = false;
                other.GetComponents<TweenRotation>()[0].PlayForward();
                other.GetComponents<TweenPosition>()[1].from = other.transform.localPosition;
                other.GetComponents<TweenPosition>()[1].PlayForward();

                if (iodineCounter % 2 == 0)
                {
                    ScarSurgery._instance.pimpleOne.GetComponent<BoxCollider2D>().enabled = true;
                    ScarSurgery._instance.pimpleTwo.GetComponent<BoxCollider2D>().enabled = true;
                }
            }
            else
            {
                iodineCounter++;
                other.GetComponent<UnityEngine.UI.Image>().sprite = UpgradedTools.Instance.iodineSlanted;
                other.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
                other.GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<BoxCollider2D>().enabled = false;
                other.GetComponent<ToolController>().enabled = false;
                other.GetComponent<UIDragObject>().enabled = false;
                other.GetComponents<TweenRotation>()[0].PlayForward();
                other.GetComponents<TweenPosition>()[1].from = other.transform.localPosition;
                other.GetComponents<TweenPosition>()[1].PlayForward();

                if (iodineCounter % 2 == 0)
                {
                    ScarSurgery._instance.pimpleOne.GetComponent<BoxCollider2D>().enabled = true;
                    ScarSurgery._instance.pimpleTwo.GetComponent<BoxCollider2D>().enabled = true;
                }
            }

            Debug.Log(other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name);
            if (other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name == "1-iodine-state-2")
            {
                Debug.Log("DESTROYING");
                eventDestroyer(iodine2);
            }
            else
            {
                Debug.Log("DESTROYING 1");
                eventDestroyer(iodine);
            }
        }

        // Scissor hits turn off only the tool's collider, not this spot's, so the spot can still
        // react to later tools.
        if (this.name.Equals("2") && other.name.Equals("2_Scissor"))
        {
            pointerHnadTwo.SetActive(false);
            Debug.Log("Damn i am hit again");
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenRotation>()[0].PlayForward();
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();

            // No sprite swap happens for the scissor, so the test reads the sprite the tool
            // already had.
            if (other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name == "2-scissor")
            {
                eventDestroyer(scissor2);
            }
            else
            {
                eventDestroyer(scissor);
            }
        }

        if (this.name.Equals("1") && other.name.Equals("2_Scissor"))
        {
            pointerHandOne.SetActive(false);
            Debug.Log("Damn i am hit again");
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenRotation>()[0].PlayForward();
            other.GetComponents<TweenPosition>()[1].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[1].PlayForward();

            if (other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name == "2-scissor")
            {
                eventDestroyer(scissor2);
            }
            else
            {
                eventDestroyer(scissor);
            }
        }

        // The tube gets tubeSprite but no eventDestroyer call, and this spot's collider stays
        // enabled.
        if (this.name.Equals("2") && other.name.Equals("3_Tube"))
        {
            pointerHnadTwo.SetActive(false);
            Debug.Log("i am hit i repeat i am hit");
            other.GetComponent<UnityEngine.UI.Image>().sprite = tubeSprite;
            other.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();
        }

        if (this.name.Equals("1") && other.name.Equals("3_Tube"))
        {
            pointerHandOne.SetActive(false);
            other.GetComponent<UnityEngine.UI.Image>().sprite = tubeSprite;
            other.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            // On spot "1" the tube plays TweenPosition 2, while spot "2" plays TweenPosition 0.
            other.GetComponents<TweenPosition>()[2].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[2].PlayForward();
        }

  		// The plaster tool is not locked here. PlasticComplete locks and moves it only after both
  		// plaster flags on GameManager are true.
  		if (this.name.Equals("2") && other.name.Equals("4_Plaster"))
        {
            pointerHnadTwo.SetActive(false);
            plasterOne.GetComponent<TweenScale>().PlayForward();
            temp = other.gameObject;
            Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.bandageApply);
            Singleton<GameManager>.Instance.isPlasticOne = true;
            // Invoke calls the method by its name string after 1.5 seconds, so renaming
            // PlasticComplete stops the call without a compile error.
            Invoke("PlasticComplete", 1.5f);
        }
        if (this.name.Equals("1") && other.name.Equals("4_Plaster"))
        {
            pointerHandOne.SetActive(false);
            plasterTwo.GetComponent<TweenScale>().PlayForward();
            temp = other.gameObject;
            Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.bandageApply);
            Singleton<GameManager>.Instance.isPlasticTwo = true;
            Invoke("PlasticComplete", 1.5f);
        }
    }

    /// <summary>
    /// CancelInvoke drops any further pending PlasticComplete calls on this component. Trace: spot
    /// "2" sets isPlasticOne, and 1.5 s later its check sees only one flag and does nothing. Once
    /// spot "1" sets isPlasticTwo, its call sees both flags and sends temp away.
    /// </summary>
    public void PlasticComplete()
    {
        CancelInvoke("PlasticComplete");
        if (Singleton<GameManager>.Instance.isPlasticOne && Singleton<GameManager>.Instance.isPlasticTwo)
        {
            temp.GetComponent<BoxCollider2D>().enabled = false;
            temp.GetComponent<ToolController>().enabled = false;
            temp.GetComponent<UIDragObject>().enabled = false;
            // GetComponent returns only the first TweenPosition on the plaster tool, starting from
            // where it currently sits.
            temp.GetComponent<TweenPosition>().from = temp.transform.localPosition;
            temp.GetComponent<TweenPosition>().PlayForward();
        }
    }

    /// <summary>
    /// Same clean-up as in ScarHit: it removes the drag and EventTrigger components at the end of
    /// the frame and stops the Image catching UI raycasts.
    /// </summary>
    public void eventDestroyer(GameObject a)
    {
        Destroy(a.GetComponent<UIDragObject>());
        a.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
        Debug.Log(a.name);
        Destroy(a.GetComponent<UnityEngine.EventSystems.EventTrigger>());
    }
}
