using UnityEngine;

public class SplashTransition : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Switches to the menu five seconds after the splash scene starts.
		Invoke ("MudarCena", 5f);
	}
	
	void MudarCena(){
		Application.LoadLevel ("CenaMenu");
	}
}
