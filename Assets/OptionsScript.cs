/*
 * Public handlers for an options menu: they toggle fullscreen and the mute flags, or load scenes
 * by build index.
 */
using UnityEngine;

public class OptionsScript : MonoBehaviour {

	public bool isFull;
	public bool muteSFX;
	public bool muteMusic;

	public void FullScreen()
	{
		isFull = !isFull;

		// The screen follows isFull, so the flag must start out matching the real screen mode.
		Screen.fullScreen = isFull;
	}

	public void Control()
	{
		Application.LoadLevel(5);
	}

	public void Tutorial()
	{
		Application.LoadLevel(6);
	}
	public void MuteMusic()
	{
		muteMusic = !muteMusic;
	}

	public void MuteSFX()
	{
		muteSFX = !muteSFX;
	}

	public void ReturnMainMenu()
	{
		Application.LoadLevel(1);
	}
}
