/*
 * Acts as a menu entry that is selected while a 2D trigger overlaps it, and on Submit loads a
 * scene or quits according to numero. On entering, it sets the isSelected flag on three button
 * Animators found by name, so at most one of them shows as selected.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
	public int numero;
	Animator playAnimator;
	Animator creditsAnimator;
	Animator tutorialAnimator;

	public bool isSelected;

	void Start()
	{
		// GameObject.Find only returns active objects, so all three buttons must exist with these
		// exact names when Start runs.
		playAnimator = GameObject.Find ("PlayButton").GetComponent<Animator>();
		creditsAnimator = GameObject.Find ("CreditsButton").GetComponent<Animator>();
		tutorialAnimator = GameObject.Find ("TutorialButton").GetComponent<Animator>();
	}

	void Update()
	{
		if(isSelected)
		{
			// numero 0 opens CenaCreditos, 1 opens Cena00, 2 opens CenaTutorialVita and 3 quits;
			// any other value only logs.
			switch(numero)
			{
			case 0:
				if(Input.GetButtonDown ("Submit") )
				{
					Application.LoadLevel("CenaCreditos");
				}
				break;
			case 1:
				if(Input.GetButtonDown ("Submit") )
				{
					Application.LoadLevel("Cena00");
				}
				break;
			case 2:
				if(Input.GetButtonDown ("Submit") )
				{
					Application.LoadLevel("CenaTutorialVita");
				}
				break;
			case 3:
				if(Input.GetButtonDown ("Submit") )
				{
					Application.Quit();
				}
				break;
			default:
				Debug.Log("BANANA");
				break;
			}
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		// Any collider leaving clears the selection, whichever one it is.
		isSelected = false;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		isSelected = true;

		switch(numero)
		{
		case 0:
			playAnimator.SetBool("isSelected", false);
			creditsAnimator.SetBool("isSelected", true);
			tutorialAnimator.SetBool("isSelected", false);
			break;
		case 1:
			playAnimator.SetBool("isSelected", true);
			creditsAnimator.SetBool("isSelected", false);
			tutorialAnimator.SetBool("isSelected", false);
			break;
		case 2:
			playAnimator.SetBool("isSelected", false);
			creditsAnimator.SetBool("isSelected", false);
			tutorialAnimator.SetBool("isSelected", true);
			break;
		// The quit entry highlights none of the three Animators.
		case 3:
			playAnimator.SetBool("isSelected", false);
			creditsAnimator.SetBool("isSelected", false);
			tutorialAnimator.SetBool("isSelected", false);
			break;
		default:
			Debug.Log("BANANA");
			break;
		}
	}
}
