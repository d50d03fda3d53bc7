/*
 * On a 3D collision with the Player-tagged object, calls GameManager.GameOver and sends
 * DestroyShield to this object and its parents; Start finds the manager by the GameController tag.
 */
using UnityEngine;

public class DestroyByContact : MonoBehaviour {
	GameManager gameManager;

	// Use this for initialization
	void Start () 
	{
		GameObject gameManagerObject = GameObject.FindGameObjectWithTag("GameController");
		if(gameManagerObject != null)
		{
			gameManager = gameManagerObject.GetComponent<GameManager>();
		}
	}

	void OnCollisionEnter(Collision other)
	{	
		if(other.gameObject.tag == "Player")
		{
			gameManager.GameOver();
			gameObject.SendMessageUpwards("DestroyShield");
		}
	}
}
