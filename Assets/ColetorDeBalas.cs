/*
 * When a bullet leaves this trigger, player Bullet objects go back to the GameManager.playerBullet
 * pool and AuxBullet objects are destroyed.
 */
using UnityEngine;

public class ColetorDeBalas : MonoBehaviour
{
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.CompareTag("Bullet"))
		{
			other.gameObject.SetActive(false);
			GameManager.playerBullet.Enqueue(other.gameObject);
		}
		
		if(other.CompareTag("AuxBullet"))
		{
			other.gameObject.SetActive(false);
			Destroy(other.gameObject);
		}
	}
}
