using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the stack of open menus. Each push shows a fresh copy of the state's menu template; the menu
/// below is switched off, except under a pop-up, which shows over a menu that keeps running.
/// </summary>
public class MenuManager : Singleton<MenuManager>
{
	public List<BaseMenu> menuTemplates = new List<BaseMenu> ();

	public GameManager.GameState[] popUps = { GameManager.GameState.QuitPopUp, GameManager.GameState.RateUs };

	List<BaseMenu> menuStack = new List<BaseMenu> ();

	public BaseMenu TopMenu {
		get { return menuStack.Count > 0 ? menuStack [menuStack.Count - 1] : null; }
	}

	public void PushMenu (GameManager.GameState state)
	{
		BaseMenu template = menuTemplates.Find (m => m.state == state);
		if (template == null) {
			Debug.Log ("No menu for " + state);
			return;
		}
		if (TopMenu != null && System.Array.IndexOf (popUps, state) < 0) {
			TopMenu.gameObject.SetActive (false);
		}
		BaseMenu menu = Instantiate (template);
		menu.transform.parent = transform;
		menuStack.Add (menu);
		menu.gameObject.SetActive (true);
	}

	public void PopMenu ()
	{
		if (menuStack.Count == 0) {
			return;
		}
		Destroy (TopMenu.gameObject);
		menuStack.RemoveAt (menuStack.Count - 1);
		if (TopMenu != null) {
			TopMenu.gameObject.SetActive (true);
		}
	}

	public void PopMenuToState (GameManager.GameState state)
	{
		int index = menuStack.FindLastIndex (m => m.state == state);
		if (index >= 0) {
			while (menuStack.Count > index + 1) {
				Destroy (TopMenu.gameObject);
				menuStack.RemoveAt (menuStack.Count - 1);
			}
			Destroy (TopMenu.gameObject);
			menuStack.RemoveAt (index);
		}
		// The fresh copy in its place runs its Start again, so the menu shows the current progress.
		PushMenu (state);
	}
}
