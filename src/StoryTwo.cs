/*
 * Plays the second story screen. The story text fades in over 1.5 s, and at 0.5 s the background
 * SpriteAnimation is enabled while three strips begin filling in turn, each strip step being a
 * self-cancelling Invoke with a typewriter sound. When the third strip is full, StoryThree is
 * pushed after half a second, and MoveToStart cancels every pending Invoke before going to the
 * start scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StoryTwo : BaseMenu {

	public GameObject storyLineText;
	public Image stripOne;
	public Image stripTwo;
	public Image stripThree;
	public GameObject bgAnimation;
	// Use this for initialization
	void Start ()
	{
		// With aTime 1.5, the text fade ends well before the strips finish.
		StartCoroutine (FadeToText (1f, 1.5f));
		Invoke ("StripOneAppear", 0.5f);

		Invoke("RunBgAnimation",0.5f);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Runs once, since nothing here schedules it again, and it only enables the SpriteAnimation
	/// component, which must exist on bgAnimation.
	/// </summary>
	private void RunBgAnimation(){
		CancelInvoke ("RunBgAnimation");
		bgAnimation.GetComponent<SpriteAnimation>().enabled = true;
	}

	#region Text
	IEnumerator FadeToText(float aValue, float aTime){

		float alpha = storyLineText.GetComponent<Image>().color.a;
		// t grows by deltaTime / aTime, so the loop ends just before alpha reaches aValue.
		for(float t = 0f; t < 1f; t += Time.deltaTime / aTime){
			Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(alpha, aValue, t));
			storyLineText.GetComponent<Image>().color = newColor;
			yield return null;
		}
	}
	#endregion

	#region Strip

	public void StripOneAppear(){

		CancelInvoke ("StripOneAppear");
		if(stripOne.fillAmount == 1.0f){
			CancelInvoke ("StripOneAppear");
			Invoke ("StripTwoAppear", 0.4f);
		}
		else{
			stripOne.fillAmount += 0.08f;
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.typeWriter);
			// Strip steps here wait 0.2 s, twice as long as in the other stories, so 13 steps of
			// 0.08 take about 2.6 s per strip.
			Invoke ("StripOneAppear", 0.2f);
		}
	}

	public void StripTwoAppear(){

		CancelInvoke ("StripTwoAppear");
		if(stripTwo.fillAmount == 1.0f){
			CancelInvoke ("StripOneAppear");
			Invoke ("StripThreeAppear", 0.4f);
		}
		else{
			stripTwo.fillAmount += 0.08f;
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.typeWriter);
			Invoke ("StripTwoAppear", 0.2f);
		}
	}

	public void StripThreeAppear(){

		CancelInvoke ("StripThreeAppear");
		if(stripThree.fillAmount == 1.0f){
			CancelInvoke ("StripThreeAppear");
			// This is the only exit of the strip chain; it hands off to the next story after 0.5
			// s.
			Invoke ("MoveToStoryThree", 0.5f);
		}
		else{
			stripThree.fillAmount += 0.08f;
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.typeWriter);
			Invoke ("StripThreeAppear", 0.2f);
		}
	}
	#endregion

	public void MoveToStoryThree(){
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.StoryThree);
	}
	public void MoveToStart(){
		// The story's own Invoke chain would otherwise open the next story over the start screen.
		CancelInvoke ();
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button3);
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.StartScene);
	}
}
