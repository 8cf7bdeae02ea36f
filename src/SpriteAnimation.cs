/*
 * Steps an Image through its frames, one per frameTime seconds of scaled time, so timeScale 0
 * freezes it; Play rewinds to frame 0 and enables Update.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows its frames in turn on its object's Image while enabled.
/// </summary>
public class SpriteAnimation : MonoBehaviour
{
	public Sprite[] frames;
	public float frameTime = 0.1f;
	public bool loop = true;

	int frame;
	float elapsed;

	void Update ()
	{
		if (frames == null || frames.Length == 0) {
			return;
		}
		elapsed += Time.deltaTime;
		// Catches up after a long frame: with frameTime 0.1, a 0.25 s delta steps twice and
		// carries 0.05 s.
		while (elapsed >= frameTime) {
			elapsed -= frameTime;
			if (frame + 1 < frames.Length) {
				frame++;
			} else if (loop) {
				frame = 0;
			}
			GetComponent<Image> ().sprite = frames [frame];
		}
	}

	public void Play ()
	{
		ResetToBeginning ();
		enabled = true;
	}

	public void ResetToBeginning ()
	{
		frame = 0;
		elapsed = 0;
		if (frames != null && frames.Length > 0) {
			GetComponent<Image> ().sprite = frames [0];
		}
	}
}
