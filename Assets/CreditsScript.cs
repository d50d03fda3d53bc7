/*
 * Shows the Imagens entries one at a time, advances on each Submit press, and loads CenaMenu on
 * the sixth press. Every frame, ChangeCredits hides the previous image and shows the one at
 * contador.
 */
using UnityEngine;
using System.Collections;

public class CreditsScript : MonoBehaviour 
{
	public GameObject[] Imagens;

	int contador;
	
	// Use this for initialization
	void Start () {
		// Starting at 1 keeps the first image visible.
		for(int i = 1; i < Imagens.Length; i++)
		{
			Imagens[i].gameObject.SetActive(false);
		}
		
		contador = 0;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( Input.GetButtonDown("Submit") )
		{
			++contador;
		}

		// The switch runs at once when the coroutine starts, so the shown image follows contador
		// in the same frame.
		StartCoroutine("ChangeCredits");
	}

	IEnumerator ChangeCredits()
	{
		switch(contador)
		{
		case 0:
			Imagens[contador].gameObject.SetActive(true);
			break;
		case 1:
			Imagens[contador - 1].gameObject.SetActive(false);
			Imagens[contador].gameObject.SetActive(true);
			break;
		case 2:
			Imagens[contador - 1].gameObject.SetActive(false);
			Imagens[contador].gameObject.SetActive(true);
			break;
		case 3:
			Imagens[contador - 1].gameObject.SetActive(false);
			Imagens[contador].gameObject.SetActive(true);
			break;
		case 4:
			Imagens[contador - 1].gameObject.SetActive(false);
			Imagens[contador].gameObject.SetActive(true);
			break;
		// Case 5 indexes Imagens[5], so six entries are expected.
		case 5:
			Imagens[contador - 1].gameObject.SetActive(false);
			Imagens[contador].gameObject.SetActive(true);
			break;
		// After six presses contador is 6, which lands here.
		default:
			Application.LoadLevel("CenaMenu");
			break;
		}
		yield return new WaitForSeconds(1f);
	}
}
