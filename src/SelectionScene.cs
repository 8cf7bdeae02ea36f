/*
 * Turns on the ParticleManager's LevelCompleted object when this menu starts and turns it off when
 * leaving through GoAhead or the back button.
 */
using UnityEngine;

public class SelectionScene : BaseMenu {

	public SpriteRenderer sp;

	private void Start ()
	{
		Singleton<ParticleManager>.Instance.LevelCompleted.SetActive (true);

	}

	public void GoAhead()
	{
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.GamePlayScene);
		Singleton<ParticleManager>.Instance.LevelCompleted.SetActive (false);
	}
	
	public void Delay()
	{

	}

	public override void OnBackBtnPress () {
		Singleton<MenuManager>.Instance.PopMenu ();
		Singleton<ParticleManager>.Instance.LevelCompleted.SetActive (false);
	}
}
