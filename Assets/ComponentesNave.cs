/*
 * Holds the player's power-up children. Start finds the shield, the auxiliary ships and the bomb
 * timer, clears the static shieldActive and auxActive flags, and deactivates all three. The public
 * Activate methods later switch each one on, and PlayerGoesBoom spawns the explosion prefab at the
 * ship.
 */
using UnityEngine;

public class ComponentesNave : MonoBehaviour 
{
	[HideInInspector]
	public static bool shieldActive = false;
	public GameObject shield;
	[HideInInspector]
	public static bool auxActive;
	public GameObject auxShips;
	public GameObject bombTimer;
	public GameObject playerExplosion;

	
	// Use this for initialization
	void Start () 
	{
		// Takes the first CircleCollider2D found on this object or its children as the shield.
		shield = GetComponentInChildren<CircleCollider2D>().gameObject;
		auxShips = GetComponentInChildren<AuxiliaryShips>().gameObject;
		bombTimer = GetComponentInChildren<BombTimer>().gameObject;

		auxActive = false;
		shieldActive = false;
		
		shield.SetActive(false);
		auxShips.SetActive(false);
		bombTimer.SetActive(false);
	}
	
	public void ActivateShield()
	{
			shield.SetActive(true);
	}
	
	public void ActivateAuxShips()
	{
			auxShips.SetActive(true);
	}
	
	public void ActivateBombTimer()
	{
		bombTimer.SetActive(true);
	}

	public void PlayerGoesBoom ()
	{
		Instantiate(playerExplosion, transform.position, playerExplosion.transform.rotation);
	}
}
