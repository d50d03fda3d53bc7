/*
 * Collectible pickup that picks one of three effects at random on spawn, shows that effect's
 * sprite, starts blinking after ten seconds and removes itself at fifteen seconds or when a
 * Player-tagged collider touches it. On pickup, static flags on ComponentesNave decide whether to
 * start an effect by message or extend one already running.
 */
using UnityEngine;
using System.Collections;

public class PowerUpScript : MonoBehaviour {
	
	public int powerUpType;
	public GameObject bomb;
	public Sprite[] spriteImage;
	
	private float _timer;
	private SpriteRenderer spRenderer;
	private bool _flashing;

	// Use this for initialization
	void Start () {
		_timer = 0;
		spRenderer = GetComponentInChildren<SpriteRenderer> ();
		
		// Integer Random.Range excludes the upper bound, so the type is 0, 1 or 2, and it also
		// indexes spriteImage, which needs at least three entries.
		powerUpType = Random.Range (0, 3);
		spRenderer.sprite = spriteImage [powerUpType];
	}
	
	// Update is called once per frame
	void Update () {
		_timer += Time.deltaTime;
		
		// The _flashing flag keeps the coroutine from being started again on every later frame.
		if (_timer >= 10f && !_flashing) {
			_flashing = true;
			StartCoroutine(FlashSprite());                              
		}

		if (_timer >= 15f) {
			gameObject.SetActive (false);
			Destroy (gameObject);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player")
		{
			switch(powerUpType)
			{
			case 0:
				if(!ComponentesNave.auxActive)
				{
					other.SendMessage("ActivateAuxShips");
				}
				else
				{
					Debug.Log ("Aumentou Tempo dos auxiliares");
					other.BroadcastMessage("DecreaseTimer");
				}
				break;
			case 1:
				if (!ComponentesNave.shieldActive)
				{
					other.SendMessage("ActivateShield");
				}
				else
				{
					Debug.Log ("Aumentou Escudo");
					other.BroadcastMessage("IncreaseShield");
				}
				break;
			case 2:
				Debug.Log ("PowerUp tipo bomba");
				other.SendMessage ("ActivateBombTimer");
				Instantiate(bomb, transform.position, Quaternion.identity);
				break;
			case 3:
				Debug.Log("Can't let you do that Starfox!");
				break;
			default:
				Debug.Log("Banana");
				break;
			}
			gameObject.SetActive (false);
			Destroy (gameObject);
		}
	}
	
	IEnumerator FlashSprite()
	{
		// The color is read once, so each cycle restores the starting color and then blanks it,
		// giving a half-second blink.
		Color originalColor = spRenderer.GetComponent<Renderer> ().material.color;  

		while(gameObject.activeInHierarchy)
		{
			spRenderer.GetComponent<Renderer> ().material.color = originalColor;
			yield return new WaitForSeconds(0.25f);
			spRenderer.GetComponent<Renderer>().material.color = Color.clear;
			yield return new WaitForSeconds(0.25f);
		}
		
		yield return null;
	}
}
