/*
 * Each frame posts the full offset toward the Player-tagged object as the desired velocity, using
 * the static weight peso, which Awake sets to 50.
 */
using UnityEngine;

public class ComportamentoSeek : MonoBehaviour
{
	public static float peso;
	public GameObject alvo;
	Vector3 velDesejada;

	void Awake ()
	{
		peso = 50f;
		alvo = GameObject.FindGameObjectWithTag("Player");
	}

	void Update ()
	{
		if (alvo == null) return;
		
		velDesejada = (alvo.transform.position - transform.position);
		
		GetComponent<Boid>().AdicionarVelDesejada(velDesejada, peso);
	}
}
