/*
 * Counts time from Start. After 1.5 s, any collider staying in the trigger sets it off: it plays
 * the sound, spawns the explosion, sends Destroy to the collider's object and its parents, and
 * removes the bomb.
 */
using UnityEngine;

public class Bomba : MonoBehaviour {

	public AudioClip bombExplosion;
	public float timer;
	public GameObject explosionSprite;

	// Use this for initialization
	void Start () 
	{
		timer = 0f;
	}

	void Update()
	{
		timer += Time.deltaTime;
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(timer >= 1.5f)
		{
			AudioSource.PlayClipAtPoint(bombExplosion, transform.position, 5f);
			Instantiate(explosionSprite, transform.position, explosionSprite.transform.rotation);
			other.SendMessageUpwards("Destroy", SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
