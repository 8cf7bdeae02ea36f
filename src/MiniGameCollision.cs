/*
 * Drives one draggable item in a sorting minigame. Pressing the item stops its position tween and
 * lifts it above other sprites. Releasing it plays the heart effect, returns it to SimplePool and
 * increments the GameManager lifeCounter. When an item's tag matches a box's name, the trigger
 * handler increments that box's counter on GameManager, writes it to the matching label, shows and
 * tweens a dummy copy, plays the match sound, then disables and despawns the item. Touching an
 * object tagged Despawner also despawns the item and increments lifeCounter.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGameCollision : MonoBehaviour 
{
	public Text labelOne;
	public Text labelTwo;
	public Text labelThree;
	public Text labelFour;

	public GameObject dummyItemOne;
	public GameObject dummyItemTwo;
	public GameObject dummyItemThree;
	public GameObject dummyItemFour;
	public GameObject heartMinus;
	public GameObject heartMinusDown;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void OnItemPress(){
		// Only the first TweenPosition on the object is stopped, and the object must have at least
		// one or the index throws.
		GetComponents<TweenPosition>()[0].enabled = false;
		// 101 draws the held item above items at 50, the order that release and a box match put
		// back.
		GetComponent<SpriteRenderer>().sortingOrder = 101;
	}

	public void OnItemRelease(){
		GetComponent<SpriteRenderer>().sortingOrder = 50;
		// Both positions are local, so the heart lands on the item only if the two share the same
		// parent space.
		heartMinus.transform.localPosition = this.transform.localPosition;
		heartMinus.GetComponent<TweenScale>().PlayForward();
		SimplePool.Despawn(gameObject);
		Singleton<GameManager>.Instance.lifeCounter++;
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// Each tag/box pair is tested on its own, matching this item's tag against the other
		// collider's name. Prefixing string.Empty turns the int counter into label text, so a
		// counter of 3 shows "3".
		if (gameObject.tag.Equals ("itemOne") && other.name.Equals ("box1")) 
		{
			Singleton<GameManager>.Instance.counterOne++;
			labelOne.text = string.Empty + Singleton<GameManager>.Instance.counterOne;
			dummyItemOne.SetActive (true);
			dummyItemOne.GetComponent<TweenPosition>().PlayForward();
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.itemMatchToBox);
			OnTriggerAction ();
		}
		if (gameObject.tag.Equals ("itemTwo") && other.name.Equals ("box2")) 
		{
			Singleton<GameManager>.Instance.counterTwo++;
			labelTwo.text = string.Empty + Singleton<GameManager>.Instance.counterTwo;
			dummyItemTwo.SetActive (true);
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.itemMatchToBox);
			dummyItemTwo.GetComponent<TweenPosition>().PlayForward();
			OnTriggerAction ();
		}
		if (gameObject.tag.Equals ("itemThree") && other.name.Equals ("box3")) 
		{
			Singleton<GameManager>.Instance.counterThree++;
			labelThree.text = string.Empty + Singleton<GameManager>.Instance.counterThree;
			dummyItemThree.SetActive (true);
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.itemMatchToBox);
			dummyItemThree.GetComponent<TweenPosition>().PlayForward();
			OnTriggerAction ();
		}
		if (gameObject.tag.Equals ("itemFour") && other.name.Equals ("box4")) 
		{
			Singleton<GameManager>.Instance.counterFour++;
			labelFour.text = string.Empty + Singleton<GameManager>.Instance.counterFour;
			dummyItemFour.SetActive (true);
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.itemMatchToBox);
			dummyItemFour.GetComponent<TweenPosition>().PlayForward();
			OnTriggerAction ();
		}
		// Unlike the box checks, this one tests the other object's tag rather than its name.
		if (other.gameObject.tag.Equals ("Despawner")) 
		{
			heartMinusDown.GetComponent<TweenScale>().PlayForward();
			SimplePool.Despawn(gameObject);
			Singleton<GameManager>.Instance.lifeCounter++;
		}
	}

	/// <summary>
	/// Restores the sorting order of 50 and leaves the collider and UIDragObject disabled as the
	/// object goes back to the pool.
	/// </summary>
	public void OnTriggerAction ()
	{
		GetComponent<SpriteRenderer>().sortingOrder = 50;
		GetComponent<BoxCollider2D>().enabled = false;
		GetComponent<UIDragObject>().enabled = false;
		SimplePool.Despawn(gameObject);
	}
	public void DespawnItem(){
		Debug.Log("Desponing : " + this.name);
		SimplePool.Despawn(gameObject);
	}
}
