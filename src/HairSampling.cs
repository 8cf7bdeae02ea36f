/*
 * Drives a menu screen with two coroutine animations that step UI Image fillAmount values over
 * time. SliceWithCutter runs SliceHair, which sweeps four cut images to full while the cutter
 * animates, then unlocks the collider at index counter and tweens the cutter back. GateMovingUp
 * runs GateUp, which raises the gate, hides the passed object, lowers the gate while the machine
 * level animates, then advances counter and unlocks the next collider. counter is shared by both
 * coroutines, and once it reaches 4 the menu is popped 7.5 s later. All waits use WaitForSeconds
 * and Invoke, so they follow Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HairSampling : BaseMenu
{
    /// <summary>
    /// temp holds the object from the latest GateMovingUp call; GateUp reads it only after about 3
    /// s of gate animation, so it hides whichever object was passed last.
    /// </summary>
    public GameObject gate, temp;
    public GameObject hairMachine;
    public GameObject whiteSmoke;
    public GameObject machineLevel;
    public GameObject cutter;
    /// <summary>
    /// cut needs at least four entries with an Image for SliceHair; cutColliider needs at least
    /// five entries with a BoxCollider2D, indexed 0 to 4 through counter.
    /// </summary>
    public GameObject[] cut, cutColliider;
    /// <summary>
    /// Index of the most recently unlocked collider: 0 after Start, raised by one per finished
    /// GateUp up to 4, and read by SliceHair to pick the collider it enables.
    /// </summary>
    public int counter;
    public GameObject pointerToPlate,pointerToMachine;
    // Start is called before the first frame update
    void Start()
    {
        pointerToPlate.SetActive(true);
        counter = 0;
        // Locks all five colliders; index 0 is enabled again by SliceHair while counter is 0, and
        // indexes 1 to 4 one at a time by each finished GateUp.
        for (int x = 0; x < 5; x++)
        {
            cutColliider[x].GetComponent<BoxCollider2D>().enabled = false;               
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void GateMovingUp(GameObject obj)
    {
        temp = obj;
        StartCoroutine(GateUp());
    }
	
	/// <summary>
	/// Raise phase: ten 0.15 s steps take fillAmount from 0.1 to 1 in 1.5 s, followed by a 1.5 s
	/// hold before the object is hidden.
	/// </summary>
	IEnumerator GateUp()
	{
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0.1f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount =	0.2f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0.3f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0.4f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0.5f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0.6f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0.7f;
		yield return new WaitForSeconds(0.15f);
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.hairSampleMachine);
		gate.GetComponent<Image>().fillAmount = 0.8f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0.9f;
        yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 1f;
        yield return new WaitForSeconds(1.5f);
        temp.SetActive(false);
        // Resetting here lets the Play call further down start the level animation from its first
        // frame.
        machineLevel.GetComponent<SpriteAnimation>().ResetToBeginning();
        yield return new WaitForSeconds(0.15f);
        // Lower phase: fillAmount is set to 1 again, then drops 0.1 per 0.15 s to 0; with the
        // final 1.5 s wait the coroutine runs about 6.15 s before counter changes.
        gate.GetComponent<Image>().fillAmount = 1f;
        whiteSmoke.SetActive(true);
        yield return new WaitForSeconds(0.15f);
        gate.GetComponent<Image>().fillAmount = 0.9f;
        yield return new WaitForSeconds(0.15f);
        gate.GetComponent<Image>().fillAmount = 0.8f;
        yield return new WaitForSeconds(0.15f);
        gate.GetComponent<Image>().fillAmount = 0.7f;
        yield return new WaitForSeconds(0.15f);
        machineLevel.GetComponent<SpriteAnimation>().Play();
        gate.GetComponent<Image>().fillAmount = 0.6f;
        yield return new WaitForSeconds(0.15f);
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.itemMatchToBox);
		gate.GetComponent<Image>().fillAmount = 0.5f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0.4f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0.3f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0.2f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0.1f;
		yield return new WaitForSeconds(0.15f);
		gate.GetComponent<Image>().fillAmount = 0f;
		yield return new WaitForSeconds(1.5f);
        whiteSmoke.SetActive(false);
        // Traced from counter 0: the first four completed runs enable colliders 1, 2, 3 and 4 and
        // show pointerToMachine, and the fourth also schedules PopBackToScene; a fifth run leaves
        // counter at 4 and does nothing after the animation.
        if (counter != 4)
        {
            counter = counter + 1;
            cutColliider[counter].GetComponent<BoxCollider2D>().enabled = true;
            pointerToMachine.SetActive(true);

            if (counter == 4)
            {               
                // Invoke counts scaled time, so this 7.5 s delay only elapses while Time.timeScale
                // is above 0.
                Invoke("PopBackToScene", 7.5f);
            }
        }
    }
    public void PopBackToScene()
    {
        // Sets time back to normal speed before the menu is popped, so whatever runs after the pop
        // is not slowed or stopped.
        Time.timeScale = 1;
        Singleton<MenuManager>.Instance.PopMenu();
    }
    public void SliceWithCutter()
    {
        StartCoroutine(SliceHair());
    }
    /// <summary>
    /// Fills cut[0] to cut[3] in turn in 0.1 s steps, plays bandageApply after each of the first
    /// three and pauses 0.3, 0.5 and 0.5 s between them; the whole sweep takes about 5 s.
    /// </summary>
    IEnumerator SliceHair()
    {
        
        cutter.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        cut[0].GetComponent<Image>().fillAmount = 0.1f;
        yield return new WaitForSeconds(0.1f);
        cut[0].GetComponent<Image>().fillAmount = 0.2f;
        yield return new WaitForSeconds(0.1f);
        cut[0].GetComponent<Image>().fillAmount = 0.3f;
        yield return new WaitForSeconds(0.1f);
        cut[0].GetComponent<Image>().fillAmount = 0.4f;
        yield return new WaitForSeconds(0.1f);
        cut[0].GetComponent<Image>().fillAmount = 0.5f;
        yield return new WaitForSeconds(0.1f);
        cut[0].GetComponent<Image>().fillAmount = 0.6f;
        yield return new WaitForSeconds(0.1f);
        cut[0].GetComponent<Image>().fillAmount = 0.7f;
        yield return new WaitForSeconds(0.1f);
        cut[0].GetComponent<Image>().fillAmount = 0.8f;
        yield return new WaitForSeconds(0.1f);
        cut[0].GetComponent<Image>().fillAmount = 0.9f;
        yield return new WaitForSeconds(0.1f);
        cut[0].GetComponent<Image>().fillAmount = 1f;
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.bandageApply);
        yield return new WaitForSeconds(0.3f);

        cut[1].GetComponent<Image>().fillAmount = 0.1f;
        yield return new WaitForSeconds(0.1f);
        cut[1].GetComponent<Image>().fillAmount = 0.2f;
        yield return new WaitForSeconds(0.1f);
        cut[1].GetComponent<Image>().fillAmount = 0.3f;
        yield return new WaitForSeconds(0.1f);
        cut[1].GetComponent<Image>().fillAmount = 0.4f;
        yield return new WaitForSeconds(0.1f);
        cut[1].GetComponent<Image>().fillAmount = 0.5f;
        yield return new WaitForSeconds(0.1f);
        cut[1].GetComponent<Image>().fillAmount = 0.6f;
        yield return new WaitForSeconds(0.1f);
        cut[1].GetComponent<Image>().fillAmount = 0.7f;
        yield return new WaitForSeconds(0.1f);
        cut[1].GetComponent<Image>().fillAmount = 0.8f;
        yield return new WaitForSeconds(0.1f);
        cut[1].GetComponent<Image>().fillAmount = 0.9f;
        yield return new WaitForSeconds(0.1f);
        cut[1].GetComponent<Image>().fillAmount = 1f;
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.bandageApply);
        yield return new WaitForSeconds(0.5f);

        cut[2].GetComponent<Image>().fillAmount = 0.1f;
        yield return new WaitForSeconds(0.1f);
        cut[2].GetComponent<Image>().fillAmount = 0.2f;
        yield return new WaitForSeconds(0.1f);
        cut[2].GetComponent<Image>().fillAmount = 0.3f;
        yield return new WaitForSeconds(0.1f);
        cut[2].GetComponent<Image>().fillAmount = 0.4f;
        yield return new WaitForSeconds(0.1f);
        cut[2].GetComponent<Image>().fillAmount = 0.5f;
        yield return new WaitForSeconds(0.1f);
        cut[2].GetComponent<Image>().fillAmount = 0.6f;
        yield return new WaitForSeconds(0.1f);
        cut[2].GetComponent<Image>().fillAmount = 0.7f;
        yield return new WaitForSeconds(0.1f);
        cut[2].GetComponent<Image>().fillAmount = 0.8f;
        yield return new WaitForSeconds(0.1f);
        cut[2].GetComponent<Image>().fillAmount = 0.9f;
        yield return new WaitForSeconds(0.1f);
        cut[2].GetComponent<Image>().fillAmount = 1f;
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.bandageApply);
        yield return new WaitForSeconds(0.5f);

        cut[3].GetComponent<Image>().fillAmount = 0.1f;
        yield return new WaitForSeconds(0.1f);
        cut[3].GetComponent<Image>().fillAmount = 0.2f;
        yield return new WaitForSeconds(0.1f);
        cut[3].GetComponent<Image>().fillAmount = 0.3f;
        yield return new WaitForSeconds(0.1f);
        cut[3].GetComponent<Image>().fillAmount = 0.4f;
        yield return new WaitForSeconds(0.1f);
        cut[3].GetComponent<Image>().fillAmount = 0.5f;
        yield return new WaitForSeconds(0.1f);
        cut[3].GetComponent<Image>().fillAmount = 0.6f;
        yield return new WaitForSeconds(0.1f);
        cut[3].GetComponent<Image>().fillAmount = 0.7f;
        yield return new WaitForSeconds(0.1f);
        cut[3].GetComponent<Image>().fillAmount = 0.8f;
        yield return new WaitForSeconds(0.1f);
        // Disabling the Animator one step before the last cut completes freezes the cutter in its
        // current pose, which becomes the start point of the return tween.
        cutter.GetComponent<Animator>().enabled = false;
        cut[3].GetComponent<Image>().fillAmount = 0.9f;
        yield return new WaitForSeconds(0.1f);
        cut[3].GetComponent<Image>().fillAmount = 1f;
        // While counter is 0 this enables cutColliider[0], the only collider that Start locks and
        // GateUp never enables.
        cutColliider[counter].GetComponent<BoxCollider2D>().enabled = true;
        // Uses the second TweenPosition on the cutter, so at least two are required; copying the
        // current local position into from makes the tween start where the Animator left the
        // cutter.
        cutter.GetComponents<TweenPosition>()[1].from = cutter.transform.localPosition;
        cutter.GetComponents<TweenPosition>()[1].PlayForward();
    }
}
