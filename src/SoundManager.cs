/*
 * Sends music and effects to two separate AudioSources. PlayBackGround replaces the clip on
 * bgSource and restarts it. PlayOneShots plays through effectSource, so an effect never stops or
 * replaces the background clip.
 */
using UnityEngine;

/// <summary>
/// Plays the background music and the one-shot sounds that the menus name.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
	public enum BgSound
	{
		GamePlay,
		LevelSelection,
		MainMenu
	}

	public AudioSource bgSource;
	public AudioSource effectSource;
	public AudioClip[] bgClips;

	public AudioClip button1, button2, button3;
	public AudioClip explosive, typeWriter, popUpSound, characterAppear;
	public AudioClip levelComplete, levelFail;
	public AudioClip markerSound, iodineSound, injectionSound, cutter, gluGun, bonePieceAttach;
	public AudioClip towelRubbing, bandageApply, tubeCream, laserMachine, laserMachine2, hairSampleMachine;
	public AudioClip itemMatchToBox, itemMatchToCharacterOrder;

	public void PlayBackGround (int index)
	{
		// An index outside 0 to bgClips.Length - 1 throws IndexOutOfRangeException before bgSource
		// is changed.
		bgSource.clip = bgClips [index];
		bgSource.Play ();
	}

	public void StopBgSound ()
	{
		bgSource.Stop ();
	}

	public void PlayOneShots (AudioClip clip)
	{
		effectSource.PlayOneShot (clip);
	}
}
