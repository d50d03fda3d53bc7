/*
 * At start, prints every resolution that Screen.resolutions reports and switches to the first one
 * in windowed mode.
 */
using UnityEngine;

public class ScreenChange : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		var resolutions = Screen.resolutions;
		foreach (Resolution res in resolutions) 
		{
			print (res.width+"x"+res.height);
		}
		Screen.SetResolution (resolutions[0].width, resolutions[0].height, false);
	}
}
