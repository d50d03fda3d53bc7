/*
 * Deactivates its object 1.5 s after each enable and restarts the count every time the object is
 * enabled.
 */
using UnityEngine;

public class BombTimer : MonoBehaviour {

	float _timer;

	void OnEnable()
	{
		_timer = 0f;
	}

	void Update () 
	{
		_timer += Time.deltaTime;
		
		if(_timer >= 1.5f)
		{
			gameObject.SetActive(false);
		}
	}

	void OnDisable()
	{
		_timer = 0f;
	}
}
