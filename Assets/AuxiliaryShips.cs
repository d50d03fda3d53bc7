/*
 * Runs a power-up that lasts 60 s from each enable. Every frame it tints the HUD sprite by
 * sampling gradient with the fraction of time left. From 55 s it blinks the first two child
 * sprites, and at 60 s it shows them again and deactivates itself. ComponentesNave.auxActive is
 * set true on enable and false on disable. DecreaseTimer can push the shutdown back.
 */
using UnityEngine;
using System.Collections;

public class AuxiliaryShips : MonoBehaviour 
{
	public AudioClip auxiliarEnd;
	public bool tocouOneShotUmaVez;
	public bool tocouLoopUmaVez;

	public GameObject AuxImage;

	public Gradient gradient;

	SpriteRenderer hudRenderer;
	float _timer;

	SpriteRenderer[] _spRenderer;

	float flashTime;

	void OnEnable()
	{
		if(AuxImage != null) AuxImage.SetActive(true);
		_timer = 0f;
		ComponentesNave.auxActive = true;
	}
	
	void Start () 
	{
		_spRenderer = GetComponentsInChildren<SpriteRenderer>();

		flashTime = 0.25f;
		ComponentesNave.auxActive = true;

		if(AuxImage == null)
		{
			AuxImage = GameObject.Find("PWAux");
		}
		hudRenderer = AuxImage.GetComponent<SpriteRenderer>();
	}
	
	void Update () 
	{
		_timer += Time.deltaTime;
		// _t falls from 1 to 0 over 60 s; e.g. at 30 s it is 0.5, so the end of the gradient
		// stands for a full timer.
		float _t = 1f - _timer / 60f;
		hudRenderer.color = gradient.Evaluate(_t);

		if(_timer >= 55f)
		{
			// From 55 s one flash loop runs until shutdown.
			if(!tocouLoopUmaVez)
			{
				StartCoroutine("FlashSprite");
				tocouLoopUmaVez = true;
			}
		}
		if(_timer >= 60f)
		{
			DisableByTime();
			tocouOneShotUmaVez = false;
			tocouLoopUmaVez = false;
		}
	}

	/// <summary>
	/// Adds back 15 s only while the timer is between 15 and 55 s. The timer therefore never goes
	/// negative and is not rewound after the flash loop has started; e.g. 40 s becomes 25 s.
	/// </summary>
	public void DecreaseTimer()
	{
		if(_timer > 15f && _timer < 55f)
		{
			_timer -= 15f;
		}
	}

	IEnumerator FlashSprite()
	{
		while(true)
		{
			_spRenderer[0].enabled = false;
			_spRenderer[1].enabled = false;
			yield return new WaitForSeconds(flashTime);
			_spRenderer[0].enabled = true;
			_spRenderer[1].enabled = true;
			yield return new WaitForSeconds(flashTime);
		}
	}

	void DisableByTime()
	{
		// Both sprites are turned back on before deactivation, because the flash coroutine may
		// have left them hidden when it stops.
		_spRenderer[0].enabled = true;
		_spRenderer[1].enabled = true;
		ComponentesNave.auxActive = false;
		gameObject.SetActive(false);
	}

	void OnDisable()
	{
		if(AuxImage != null)
		{
			AuxImage.SetActive(false);
		}
				
		_timer = 0f;
		ComponentesNave.auxActive = false;
	}
	}
