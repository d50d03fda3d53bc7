/*
 * Spawns auxBullet copies at this object's position and rotation while Fire is held, and launches
 * each one along the object's up axis at speed 50.
 */
using UnityEngine;

public class AuxiliaryGun : MonoBehaviour 
{
	public GameObject auxBullet;
	
	float fireTime = 0.1f;
	float nextFire;
	
	Transform myTransform;
	
	void Start ()
	{
		myTransform = GetComponent<Transform> ();
	}
	
	void Update ()
	{
		if (Input.GetButton ("Fire") && Time.time > nextFire)
		{
			// Pushes the next allowed shot fireTime seconds ahead, which caps fire at one shot per
			// 0.1 s.
			nextFire = Time.time + fireTime;
			Fire ();
		}
	}
	
	void Fire ()
	{
		var bullet = Instantiate(auxBullet, myTransform.position, myTransform.rotation)
			as GameObject;
		bullet.GetComponent<Rigidbody2D>().velocity = transform.up * 50f;
	}
}
