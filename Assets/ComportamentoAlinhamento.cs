/*
 * Each frame averages the velocities of the other boids within raio and posts that average to this
 * object's Boid with weight peso; with no neighbours, a zero vector is posted.
 */
using UnityEngine;

public class ComportamentoAlinhamento : MonoBehaviour 
{
	public float peso;
	Vector3 desejado;
	public float raio;
	
	void Update() {
		desejado = Vector3.zero;
		int vizinhos = 0;
		
		foreach(var boid in Boid.boids) {
			if(boid == null) return;
			float dist = Vector3.Distance(boid.transform.position, transform.position);
			// dist > 0 leaves out this boid itself.
			if (dist <= raio && dist > 0) {
				desejado += (Vector3)boid.GetComponent<Rigidbody2D>().velocity;
				vizinhos++;
			}
		}
		
		if (vizinhos > 0) {
			desejado = desejado / vizinhos;
		}
		
		GetComponent<Boid>().AdicionarVelDesejada(desejado, peso);
	}
}
