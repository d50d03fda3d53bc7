using UnityEngine;

public class ControlsScene : MonoBehaviour
{
	// Update is called once per frame
	void Update () 
	{

		if(Input.GetButtonDown ("Submit"))
		{
			// Build index 3 is loaded by number, so build order matters.
			Application.LoadLevel(3);
		}
	}
}
