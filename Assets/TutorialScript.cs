/*
 * Counts Submit presses and, from the third press on, loads the scene at build index 3.
 */
using UnityEngine;
using System.Collections;

public class TutorialScript : MonoBehaviour {

	public Sprite[] Imagens;
	private int contador;
	// Use this for initialization
	void Start () {
		contador = 0;

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Submit"))
		{
			contador++;
		}

		// A new coroutine starts every frame; each checks the count once and then waits.
		StartCoroutine ("ChangeImages");
	}

	IEnumerator ChangeImages()
	{

			
		switch(contador)
			{
			case 0:
				break;
			case 1:
				break;
			case 2:
				break;
			default:
				Application.LoadLevel(3);
				break;
			}
		yield return new WaitForSeconds(1.0f);
	}
}
