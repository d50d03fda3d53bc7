/*
 * Retires a projectile 2 s after each enable. Enemy and aux bullets are destroyed, while player
 * Bullet objects go back to the GameManager.playerBullet pool.
 */
using UnityEngine;

public class BulletDestroy : MonoBehaviour 
{
	void OnEnable () 
	{
		Invoke("Destroy", 2f);
	}

	void Destroy()
	{
		if(gameObject.tag == "EnemyBullet" || gameObject.tag == "AuxBullet")
		{
			gameObject.SetActive(false);
			Destroy(gameObject);
		}
		if(gameObject.tag == "Bullet")
		{
			gameObject.SetActive(false);
			GameManager.playerBullet.Enqueue(gameObject);
		}
	}

	void OnDisable()
	{
		// Cancels the pending retire, so a bullet that was pooled early is not queued a second
		// time.
		CancelInvoke ();
	}
}
