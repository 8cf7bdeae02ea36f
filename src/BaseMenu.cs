using UnityEngine;

/// <summary>
/// A menu that MenuManager puts on its stack. The back key calls OnBackBtnPress, which pops it.
/// </summary>
public class BaseMenu : MonoBehaviour
{
	public GameManager.GameState state;

	public virtual void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnBackBtnPress ();
		}
	}

	public virtual void OnBackBtnPress ()
	{
		Singleton<MenuManager>.Instance.PopMenu ();
	}
}
