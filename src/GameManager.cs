/*
 * A Singleton holding the GameState values that menus are keyed by, along with public flags and
 * counters that any code holding the instance can read and set. Start pushes the first state onto
 * MenuManager.
 */
using UnityEngine;

/// <summary>
/// Holds the game's state names and the values that the menus share. The game opens on StoryOne.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	/// <summary>
	/// The order of the members fixes their int values, from StoryOne at 0 to ExitPopUp at 18, so
	/// inserting a state shifts every value after it.
	/// </summary>
	public enum GameState
	{
		StoryOne,
		StoryTwo,
		StoryThree,
		StartScene,
		LevelSelectionScene,
		NoseSurgery,
		NoseSurgeryZoom,
		LipsSurgery,
		ScarSurgeryScene,
		HairTransplant,
		HairSampling,
		MiniGameOne,
		MiniGameTwo,
		QuitPopUp,
		RateUs,
		GamePlayScene,
		SelectionScene,
		DummyScene,
		ExitPopUp
	}

	public bool isBack;
	public int globalCounter;

	public bool isBackFromNoseSurgeryZoom;
	public bool isClipperOne;
	public bool isClipperTwo;
	public bool isInjectionOne;
	public bool isInJectionTwo;
	public bool isInJectionThree;
	public bool isPlasticOne;
	public bool isPlasticTwo;

	public int counterOne;
	public int counterTwo;
	public int counterThree;
	public int counterFour;
	public int lifeCounter;
	public int lifeCounterTwo;
	public int peopleCounter;

	void Start ()
	{
		Singleton<MenuManager>.Instance.PushMenu (GameState.StoryOne);
	}
}
