using UnityEngine;

/// <summary>
/// A menu that replaces the inherited back-button handling with a log message only.
/// </summary>
public class DummyScene : BaseMenu
{

	// Update is called once per frame
	public override void Update () {
		// Keeps whatever per-frame work BaseMenu does.
		base.Update ();
	
	}


	public override void OnBackBtnPress ()
	{
		Debug.Log ("Custom Back Button Implementation");
	}
}
