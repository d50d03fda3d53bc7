/*
 * Adds elapsed time since Start to _timer every frame.
 */
using UnityEngine;

public class CurvaDificuldade : MonoBehaviour 
{
	public AnimationCurve curva;

	public float tempoMax;
	public float dificuldadeMax;

	float _timer;

	void Start()
	{
		_timer = 0f;
	}

	void Update()
	{
		_timer += Time.deltaTime;
	}
}
