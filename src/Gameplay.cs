/*
 * A menu screen whose Play pushes the selection scene through the MenuManager singleton, while
 * OnFinishedTest only logs its arguments.
 */
using UnityEngine;

public class Gameplay : BaseMenu
{
	public Gameplay ()
	{
		
	}
	public void Play ()
	{

		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.SelectionScene);
	}

	public void OnFinishedTest(string abc, int a, GameObject hello)
	{
		Debug.Log (abc+" and "+a);
		Debug.Log(hello.name);
	}
	
}
