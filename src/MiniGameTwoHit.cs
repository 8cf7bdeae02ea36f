/*
 * Scores a match when a dragged item with the same ItemProperty.itemName enters this target. On a
 * match it raises GameManager's people counter, shows the "tick" child, plays a sound, flags this
 * target as hit and tweens the tool away. One second later AppearAgain restores the tool through
 * tempObj and reverses the parent's tween.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Mini game two hit.
/// </summary>
public class MiniGameTwoHit : MonoBehaviour {


	public GameObject tempObj;
	public Text count;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

		
	}

	void OnTriggerEnter2D(Collider2D other){
		Debug.Log(name+" collide with "+other.name);


		// Both objects must carry an ItemProperty. The target's own collider stays on, so it can
		// match again.
		if ( GetComponent<ItemProperty>().itemName.Equals (other.GetComponent<ItemProperty>().itemName)) {
			Debug.Log ("correct hit");
			other.GetComponent<BoxCollider2D>().enabled = false;
			other.GetComponent<ToolController>().enabled = false;

			// increments the people counter 
			count.text =  string.Empty + ++Singleton<GameManager>.Instance.peopleCounter;
			Debug.Log ("People count : " + Singleton<GameManager>.Instance.peopleCounter);

			other.GetComponent<TweenScale> ().PlayForward ();

			other.GetComponent<TweenPosition> ().from = other.transform.localPosition;

			other.GetComponent<TweenPosition> ().ResetAndPlay ();
			transform.Find ("tick").gameObject.SetActive (true);
			Singleton<SoundManager>.Instance.PlayOneShots (Singleton<SoundManager>.Instance.itemMatchToCharacterOrder);

			GetComponent<ItemProperty> ().ishit = true;

			// Kept so the delayed AppearAgain acts on this tool.
			tempObj = other.gameObject;

			Invoke ("AppearAgain", 1f);
		}

	}
	/// <summary>
	/// Makes the matched tool appear again
	/// </summary>
	void AppearAgain(){
		// Clears any other pending AppearAgain, so matches within the same second collapse into
		// one restore of the last stored tool.
		CancelInvoke ("AppearAgain");
		// Reverses the scale tween played on the match, bringing the tool back to view.
		tempObj.GetComponent<TweenScale>().PlayReverse ();
		tempObj.GetComponent<BoxCollider2D>().enabled = true;
		tempObj.GetComponent<ToolController>().enabled = true;

		transform.parent.gameObject.GetComponent<TweenPosition> ().PlayReverse ();
	}
}
