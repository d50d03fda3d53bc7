using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// a wave can contain multiple events that make up the wave
[System.Serializable]
public class WaveAction
{
	public string name; // a name to identify this event/wave action
	/// <summary>
	/// Scaled by the generator's delay factor, which shrinks each full cycle.
	/// </summary>
	public float delay; // a delay to wait before this event is executed
	public Transform prefab; // a transform we may or may not want to spawn
	public int spawnCount; // how many we may or may not want to spawn
	public string message; // a warning message for this action
}

[System.Serializable]
public class Wave
{
	public string name;
	public List<WaveAction> actions;
}

public class WaveGenerator : MonoBehaviour
{
	public List<Wave> waves;
	private Wave m_CurrentWave;
	public float difficultyFactor = 0.9f;
	private float m_DelayFactor = 1f;

	public Wave CurrentWave
	{
		get{ return m_CurrentWave; }
	}

	private IEnumerator SpawnLoop()
	{
		// Each run of the loop starts at normal speed.
		m_DelayFactor = 1f;
		
		while(true)
		{
			// Waves run in list order and then repeat indefinitely.
			foreach(Wave W in waves)
			{
				m_CurrentWave = W;
				
				foreach(WaveAction A in W.actions)
				{
					if(A.delay > 0f)
					{
						// Zero or negative delays skip the wait, so those actions happen in the
						// same frame as the previous one.
						yield return new WaitForSeconds(A.delay * m_DelayFactor);
					}
					
					if(A.message != string.Empty)
					{
					}
					
					if(A.prefab != null && A.spawnCount > 0)
					{
						for(int i=0; i<A.spawnCount; i++)
						{
						}
					}
				}
				
				// Yields a frame between waves so a wave with no delays cannot block the loop.
				yield return null;
			}
			
			// Example: with 0.9, delays become 90%, then 81%, of their set value on later cycles.
			m_DelayFactor *= difficultyFactor;
			
			yield return null;
		}
	}
	// Start is called once after the MonoBehaviour is created
	void Start()
	{
		StartCoroutine(SpawnLoop());
	}
}
