/*
 * Each frame adds up push-away vectors from the boids within raio and posts the total to this Boid
 * with weight peso.
 */
using UnityEngine;

public class ComportamentoSeparacao : MonoBehaviour {
	public float peso;
	Vector3 steer;
	public float raio;
	
	void Update () {
		Vector3 sum = Vector3.zero;
		
		foreach(var boid in Boid.boids) {
			float dist = Vector3.Distance(boid.transform.position, transform.position);
			
			if (dist <= raio && dist > 0) {
				// Each push is scaled by (raio - dist)/raio; e.g. with raio 4 and dist 1, 0.75 of
				// the offset is kept.
				sum += (transform.position - boid.transform.position) * (raio - dist) / raio;
			}
		}
		
		GetComponent<Boid>().AdicionarVelDesejada(sum, peso);
	}
}
