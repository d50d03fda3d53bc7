/*
 * Resolves trigger hits for three projectile kinds, chosen by this object's tag. EnemyBullet kills
 * the Player through PlayerGoesBoom and GameManager.GameOver, or sends DecreaseShield to a player
 * shield. Bullet and AuxBullet send DecreaseHP to enemies and DecreaseShield to enemy shields.
 * Bullet objects are deactivated and queued in GameManager.playerBullet for reuse, while the other
 * kinds are destroyed instead of pooled.
 */
using UnityEngine;

public class Bullet : MonoBehaviour 
{
	private GameManager gameManager;

	// Use this for initialization
	void Start () 
	{
		// Finds the GameManager through the GameController tag; its GameOver is called when an
		// enemy bullet reaches the player.
		GameObject gameManagerObject = GameObject.FindGameObjectWithTag("GameController");
		if(gameManagerObject != null)
		{
			gameManager = gameManagerObject.GetComponent<GameManager>();
		}
		if(gameManager == null)
		{
			Debug.Log("Cannot find 'GameController' script");
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(gameObject.CompareTag("EnemyBullet"))
		{
			if(other.CompareTag("Player"))
			{
				// PlayerGoesBoom runs while the player still exists, so the explosion spawns at
				// its position before it is destroyed.
				other.SendMessage("PlayerGoesBoom");
				gameManager.GameOver();
				Destroy(other.gameObject);
				Destroy (gameObject);
			}
			
			if(other.CompareTag("PlayerShield"))
			{
				other.SendMessageUpwards("DecreaseShield");
			}
			
			if(other.CompareTag("Limite"))
			{
				Destroy (gameObject);
			}
		}
		if(gameObject.CompareTag("Bullet"))
		{
			if(other.CompareTag("Enemy"))
			{
				other.SendMessage("DecreaseHP");
				gameObject.SetActive(false);
				GameManager.playerBullet.Enqueue(gameObject);
			}
			
			if(other.CompareTag("EnemyShield"))
			{
				other.SendMessageUpwards("DecreaseShield");
				gameObject.SetActive(false);
				GameManager.playerBullet.Enqueue(gameObject);
			}
			
			if(other.CompareTag("Limite"))
			{
				gameObject.SetActive(false);
				GameManager.playerBullet.Enqueue(gameObject);
			}
		}

		if(gameObject.tag == "AuxBullet")
		{
			if(other.CompareTag("Enemy"))
			{
				other.SendMessage("DecreaseHP");
				gameObject.SetActive(false);
				Destroy (gameObject);
			}
			
			if(other.CompareTag("EnemyShield"))
			{
				other.SendMessageUpwards("DecreaseShield");
				gameObject.SetActive(false);
				Destroy (gameObject);
			}
			
			if(other.CompareTag("Limite"))
			{
				Destroy (gameObject);
			}
		}
	}
}
