/*
 * Plays the third story screen. A lips object blinks in an endless Invoke loop, the story text
 * fades in over 2.5 s, and six strips fill in turn with a typewriter sound per step, each step
 * being a self-cancelling Invoke that schedules the next. When the sixth strip is full, the start
 * scene is pushed after one second. MoveToStart cancels all pending Invokes before pushing the
 * same scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StoryThree : BaseMenu 
{
	public GameObject lips;
	public GameObject storyLineText;
	public Image stripOne;
	public Image stripTwo;
	public Image stripThree;
	public Image stripFour;
	public Image stripFive;
	public Image stripSix;
	void Start () 
	{
		// The lips start blinking at 0.5 s and the strips start at 1.5 s, while the text fade
		// begins immediately.
		Invoke ("LipAppear", 0.5f);
		StartCoroutine (FadeToText (1f, 2.5f));
		Invoke ("StripOneAppear", 1.5f);

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	#region Lips
	/// <summary>
	/// LipAppear and LipDisApear schedule each other, giving 0.5 s visible and 0.6 s hidden with no
	/// end condition except a blanket CancelInvoke.
	/// </summary>
	public void LipAppear(){
		CancelInvoke ("LipAppear");
		lips.SetActive (true);
		Invoke ("LipDisApear", 0.5f);

	}
	public void LipDisApear(){
		CancelInvoke ("LipDisApear");
		lips.SetActive (false);
		Invoke ("LipAppear", 0.6f);

	}
	#endregion
	#region Text
	IEnumerator FadeToText(float aValue, float aTime){
		
		float alpha = storyLineText.GetComponent<Image>().color.a;
		// t rises by frame time over aTime, so with aTime 2.5 the text reaches almost full alpha
		// in about 2.5 s; RGB is forced to white.
		for(float t = 0f; t < 1f; t += Time.deltaTime / aTime){
			Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(alpha, aValue, t));
			storyLineText.GetComponent<Image>().color = newColor;
			yield return null;
		}
	}
	#endregion

	#region StripOne

	public void StripOneAppear(){

		CancelInvoke ("StripOneAppear");
		// Equality with 1.0 holds because fillAmount clamps at 1, and the last addition lands
		// there.
		if(stripOne.fillAmount == 1.0f ){
			CancelInvoke ("StripOneAppear");
			Invoke ("StripTwoAppear", 0.4f);
		}
		else{
			// The first strip steps by 0.05, so it needs 20 steps of 0.1 s to fill, while the
			// other strips step by 0.08 and need 13.
			stripOne.fillAmount += 0.05f;
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.typeWriter);
			Invoke ("StripOneAppear", 0.1f);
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
			Invoke ("StripTwoAppear", 0.1f);
		}
	}

	public void StripThreeAppear(){

		CancelInvoke ("StripThreeAppear");
		if(stripThree.fillAmount == 1.0f){
			CancelInvoke ("StripThreeAppear");
			Invoke ("StripFourAppear", 0.4f);
		}
		else{
			stripThree.fillAmount += 0.08f;
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.typeWriter);
			Invoke ("StripThreeAppear", 0.1f);
		}
	}

	public void StripFourAppear(){

		CancelInvoke ("StripFourAppear");
		if(stripFour.fillAmount == 1.0f){
			CancelInvoke ("StripFourAppear");
			Invoke ("StripFiveAppear", 0.4f);
		}
		else{
			stripFour.fillAmount += 0.08f;
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.typeWriter);
			Invoke ("StripFourAppear", 0.1f);
		}
	}

	public void StripFiveAppear(){

		CancelInvoke ("StripFiveAppear");
		if(stripFive.fillAmount == 1.0f){
			CancelInvoke ("StripFiveAppear");
			Invoke ("StripSixAppear", 0.4f);
		}
		else{
			stripFive.fillAmount += 0.08f;
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.typeWriter);
			Invoke ("StripFiveAppear", 0.1f);
		}
	}

	public void StripSixAppear(){

		CancelInvoke ("StripSixAppear");
		if(stripSix.fillAmount == 1.0f){
			CancelInvoke ("StripFiveAppear");
			// After a one-second pause, the last strip's completion returns to the start scene
			// through MoveToMainMenu.
			Invoke ("MoveToMainMenu", 1f);
		}
		else{
			stripSix.fillAmount += 0.08f;
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.typeWriter);
			Invoke ("StripSixAppear", 0.1f);
		}
	}
	#endregion

	/// <summary>
	/// Pushes the same scene as MoveToStart, but does not cancel pending Invokes or play the button
	/// sound.
	/// </summary>
	public void MoveToMainMenu(){

		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.StartScene);
	}
	public void MoveToStart(){
		// The story's own Invoke chain would otherwise open the next story over the start screen.
		CancelInvoke ();
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button3);
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.StartScene);
	}
}
