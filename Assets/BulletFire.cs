/*
 * Every fireTime seconds, starting one interval after Start, takes an object from
 * ObjectPooler.current, moves it here and activates it; a null result skips that shot.
 */
using UnityEngine;

public class BulletFire : MonoBehaviour
{
	public float fireTime = 0.05f;

	void Start ()
	{
		InvokeRepeating ("Fire", fireTime, fireTime);
	}

	void Fire ()
	{
		GameObject laserBullet = ObjectPooler.current.GetPooledObject();
		if (laserBullet == null) return;

		laserBullet.transform.position = transform.position;
		laserBullet.SetActive(true);
	}
}
