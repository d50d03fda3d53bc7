/*
 * Keeps one persistent sound holder across scene loads and mutes four gameplay sources outside
 * scene Cena00.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioSource sfxTiroNave;
	public AudioSource sfxMotorNave;
	public AudioSource sfxTiroEnemy;
	public AudioSource sfxExplosaoEnemy;
	public AudioSource sfxAuxiliarEnd;
	public AudioSource sfxBombExplosion;
	public AudioSource sfxPlayerExplosion;

	public static SoundManager instance = null;

	public static SoundManager Instance
	{
		get{ return instance; }
	}
	
	private void Awake(){
		// A second copy arriving with a later scene destroys itself, so the first instance and its
		// sources survive.
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		else
		{
			instance = this;
		}
		DontDestroyOnLoad (gameObject);
	}
	public void Update()
	{
		// Checked every frame, so the mute state follows whichever scene is loaded; the other
		// three sources are untouched.
		if(Application.loadedLevelName != "Cena00")
		{
			//mute game sounds
			sfxTiroNave.mute = true;
			sfxMotorNave.mute = true;
			sfxTiroEnemy.mute = true;
			sfxExplosaoEnemy.mute = true;
		}
		else if(Application.loadedLevelName == ("Cena00"))
		{
			//unmute game sounds
			sfxTiroNave.mute = false;
			sfxMotorNave.mute = false;
			sfxTiroEnemy.mute = false;
			sfxExplosaoEnemy.mute = false;
		}
	
	}
}
