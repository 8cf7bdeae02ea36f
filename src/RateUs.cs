/*
 * Shows a confirmation popup that plays a sound on opening; either button plays a sound, sets the
 * game manager's isBack flag and pops this menu, and only the yes button first opens a fixed URL.
 */
using UnityEngine;

public class RateUs : BaseMenu {

	// Use this for initialization
	void Start () {
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnYesButtonPress(){
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button3);
		Singleton<GameManager>.Instance.isBack = true;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.fun.cosmetic.transplant.surgery");
		Singleton<MenuManager>.Instance.PopMenu ();
	}

	public void OnNoButtonPress(){
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.button3);
		Singleton<GameManager>.Instance.isBack = true;
		Singleton<MenuManager>.Instance.PopMenu ();
	}
}
