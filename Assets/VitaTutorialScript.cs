using UnityEngine;
using System.Collections;

public class VitaTutorialScript : MonoBehaviour {

	public GameObject[] Imagens;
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
		
		// A new coroutine starts every frame; each acts on the current contador.
		StartCoroutine ("ChangeImages");
	}

	// Corrotina para mudar as imagens do menu de tutorial, de acordo com a quantidade ed vezes que o "submit" eh apertado, e arbitrar qual cena entra apos uma determinada quantidade de apertos de "submit"
	IEnumerator ChangeImages()
	{
		
		// Shows image contador and hides the previous one; Imagens needs at least four entries.
		switch(contador)
		{
		case 0:
			Imagens[contador].gameObject.SetActive(true);
			break;
		case 1:
			Imagens[contador-1].gameObject.SetActive(false);
			Imagens[contador].gameObject.SetActive(true);

			break;
		case 2:
			Imagens[contador-1].gameObject.SetActive(false);
			Imagens[contador].gameObject.SetActive(true);
			break;
		case 3:
			Imagens[contador-1].gameObject.SetActive(false);
			Imagens[contador].gameObject.SetActive(true);
			break;
		// After the fourth Submit press the tutorial returns to the menu scene.
		default:
			Application.LoadLevel ("CenaMenu");
			break;
		}
		yield return new WaitForSeconds(1.0f);
	}
}
