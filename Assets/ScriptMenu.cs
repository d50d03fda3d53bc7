/*
 * Main menu that moves a selection across four buttons with the horizontal axis, wrapping at both
 * ends, sets each button's isSelected animator flag and acts on Submit for the selected one. Awake
 * fetches the animators before Start runs the per-frame Menu coroutine.
 */
using UnityEngine;
using System.Collections;

public class ScriptMenu : MonoBehaviour {

	/// <summary>
	/// Selection index: 0 credits, 1 play, 2 tutorial, 3 exit.
	/// </summary>
	public int contador;

	private Animator playAnimator;
	
	private Animator exitAnimator;

	private Animator creditsAnimator;

	private Animator tutorialAnimator;

	void Awake()
	{
		// Buttons are found by object name, so each named object must exist with an Animator when
		// the scene loads.
		playAnimator = GameObject.Find ("PlayButton").GetComponent<Animator> ();
		creditsAnimator = GameObject.Find ("CreditsButton").GetComponent<Animator> ();
		exitAnimator = GameObject.Find ("ExitButton").GetComponent<Animator> ();
		tutorialAnimator = GameObject.Find ("TutorialButton").GetComponent<Animator> ();
	}

	void Start () {
		contador = 1; //when start: play button will be selected
		StartCoroutine (Menu ());
	}
	
	IEnumerator Menu()
	{
		// Last frame's truncated axis value; a step only counts when the value changes.
		int passoAnterior = 0;
		while (true) {
			float input = Input.GetAxis ("Horizontal");
			// The cast truncates toward zero, so only a full axis value of 1 or -1 moves the
			// selection; partial tilts do nothing. A held axis moves it one step, not one a frame.
			if ((int)input != passoAnterior) {
				contador += (int)input;
			}
			passoAnterior = (int)input;

			// Wraps the index: for example, pressing right on exit goes from 3 to 4 and then to 0,
			// selecting credits.
			if (contador > 3) {
				contador = 0;
			} else if (contador < 0) {
				contador = 3;
			}

			switch (contador) {
			case 0:
				playAnimator.SetBool("isSelected", false);
				creditsAnimator.SetBool("isSelected", true);
				exitAnimator.SetBool("isSelected", false);
				tutorialAnimator.SetBool("isSelected", false);
				if(Input.GetButtonDown ("Submit")) {
					Application.LoadLevel ("CenaCreditos");
				}
				break;
				
			case 1:
				playAnimator.SetBool("isSelected", true);
				creditsAnimator.SetBool("isSelected", false);
				exitAnimator.SetBool("isSelected", false);
				tutorialAnimator.SetBool("isSelected", false);
				if(Input.GetButtonDown ("Submit")) {
					Application.LoadLevel ("Cena00");
				}
				break;
				
			case 2:
				playAnimator.SetBool("isSelected", false);
				creditsAnimator.SetBool("isSelected", false);
				exitAnimator.SetBool("isSelected", false);
				tutorialAnimator.SetBool("isSelected", true);
				if(Input.GetButtonDown ("Submit")) {
					Application.LoadLevel ("CenaTutorialVita");
				}
				break;
				
			case 3:
				playAnimator.SetBool("isSelected", false);
				creditsAnimator.SetBool("isSelected", false);
				exitAnimator.SetBool("isSelected", true);
				tutorialAnimator.SetBool("isSelected", false);
				if(Input.GetButtonDown ("Submit")) {
					Application.Quit();
				}
				break;
				
			default:
				Debug.Log ("BANANA");
				break;
			}

			// Yielding null resumes next frame, so GetButtonDown sees each press once.
			yield return null;
		}
	}
}
