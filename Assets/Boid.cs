/*
 * Steers each boid's 2D rigidbody by blending the desired velocities that behaviour scripts post
 * through AdicionarVelDesejada in Update, then applying the result once per FixedUpdate. The
 * static boids list holds every started Boid for those scripts' neighbour searches.
 */
using UnityEngine;
using System.Collections.Generic;

public class Boid : MonoBehaviour
{
	public Vector3 velDesejada;
	public Vector3 acc;
	float velocidadeMax;
	float steerStrength;
	float somaPeso;
	public static List<Boid> boids = new List<Boid>();
	
	void Start ()
	{
		boids.Add(this);
		velocidadeMax = gameObject.GetComponent<Rigidbody2D>().velocity.magnitude;
		velDesejada = gameObject.GetComponent<Rigidbody2D>().velocity;
	}
	
	void FixedUpdate () 
	{
		if(somaPeso > 0) {
			steerStrength = Mathf.Min(acc.magnitude, somaPeso);
			// The summed correction is capped at the total weight and then divided by it, so each
			// step adds at most one unit of velocity; e.g. length 120 with weight 50 is capped to
			// 50 and adds 1.
			acc = acc.normalized * steerStrength;
			
			gameObject.GetComponent<Rigidbody2D>().velocity += new Vector2(acc.x, acc.y) / somaPeso;
			
			acc = Vector3.zero;
			somaPeso = 0;
		}
	}
	
	void OnDestroy() {
		boids.Remove(this);
	}
	
	public void AdicionarVelDesejada(Vector3 mv, float peso) {
		if (peso > 0) {
			var desejado = velDesejada.normalized * velocidadeMax;
			var dv = mv - desejado;
			
			acc += dv * peso;
			somaPeso += peso;
		}
	}
}
