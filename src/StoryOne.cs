/*
 * Plays the first story screen as a timed sequence. On Start, two coroutines fade the blast image
 * and the story text toward full opacity, and calls are scheduled for the blast sound, the
 * lightning blink loop and the strips. The five strips fill one after another, with a typewriter
 * sound on each step. Every step is a string-named Invoke that cancels its own pending call and
 * schedules the next one. The chain ends when the fifth strip is full and StoryTwo is pushed,
 * while MoveToStart cancels every pending Invoke.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StoryOne : BaseMenu
{
	public GameObject blast;
	public GameObject storyLineText;
	public Image stripOne;
	public Image stripTwo;
	public Image stripThree;
	public Image stripFour;
	public Image stripFive;
	public GameObject lightingBolt;

	void Start ()
	{
		// The fades run at the same time with different lengths, so the text reaches full opacity
		// about a second before the blast.
		StartCoroutine(FadeToBlast(1f, 5.5f));
		StartCoroutine(FadeToText(1f, 4.5f));

		// From Start, the blast sound comes at 1.3 s, the first lightning at 1.5 s and the first
		// strip step at 4 s.
		Invoke("StripOneAppear",4f);
		Invoke("LightingBoltAppear",1.5f);
		Invoke("BlastSound",1.3f);
	}

	public void BlastSound(){
		// Each scheduled method first cancels its own name, so at most one call of it stays
		// pending.
		CancelInvoke("BlastSound");
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.explosive);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	#region LightingSend

	/// <summary>
	/// LightingBoltAppear and LightingBoltDisAppear schedule each other, giving 0.5 s on and 1.5 s
	/// off with no end condition; in this class only the blanket CancelInvoke in MoveToStart stops
	/// it.
	/// </summary>
	void LightingBoltAppear(){
		CancelInvoke ("LightingBoltAppear");
		lightingBolt.SetActive (true);
		Invoke ("LightingBoltDisAppear", 0.5f);
	}
	void LightingBoltDisAppear(){
		CancelInvoke ("LightingBoltDisAppear");
		lightingBolt.SetActive (false);
		Invoke ("LightingBoltAppear", 1.5f);
	}
	#endregion

	#region blastImage

	IEnumerator FadeToBlast(float aValue, float aTime){
		
		float alpha = blast.GetComponent<Image>().color.a;
		// t rises by frame time over aTime, so the fade lasts about aTime seconds; with aTime 5.5
		// and 0.02 s frames, t gains about 0.0036 per frame. The loop exits before t reaches 1, so
		// the final alpha stays just short of aValue, and RGB is forced to white throughout.
		for(float t = 0f; t < 1f; t += Time.deltaTime / aTime){
			Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(alpha, aValue, t));
			blast.GetComponent<Image>().color = newColor;
			yield return null;
		}
	}

	IEnumerator FadeToText(float aValue, float aTime){

		float alpha = storyLineText.GetComponent<Image>().color.a;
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
		// Exact equality works because Image.fillAmount is clamped to 0..1. Starting from 0,
		// twelve steps of 0.08 reach about 0.96 and the thirteenth clamps to 1, so one more call
		// is needed to see the strip full and move on.
		if(stripOne.fillAmount == 1.0f){
			CancelInvoke ("StripOneAppear");
			Invoke ("StripTwoAppear", 0.4f);
		}
		else{
			stripOne.fillAmount += 0.08f;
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
			// After the last strip fills, a one-second pause comes before StoryTwo is pushed.
			Invoke ("MoveToStoryTwo", 1f);
		}
		else{
			stripFive.fillAmount += 0.08f;
			Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.typeWriter);
			Invoke ("StripFiveAppear", 0.1f);
		}
	}

	#endregion

	public void MoveToStoryTwo(){

		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.StoryTwo);

	}
	public void MoveToStart(){
		// The story's own Invoke chain would otherwise open the next story over the start screen.
		CancelInvoke ();
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button3);
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.StartScene);
	}
}
