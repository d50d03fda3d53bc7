/*
 * On each physics step, turns the 3D rigidbody about its Y axis by Horizontal input times velocity
 * degrees; e.g. full input at velocity 5 turns it 5 degrees per step.
 */
using UnityEngine;

public class CenterMovement : MonoBehaviour {

	[HideInInspector]
	public float velocity = 5f;
	public float baseVelocity = 5f;
	Transform myTransform;

	void Start ()
	{
		myTransform = GetComponent<Transform> ();
		// Start resets velocity to baseVelocity.
		velocity = baseVelocity;
	}

	void FixedUpdate ()
	{
		float horizontalInput = Input.GetAxis ("Horizontal");
		Quaternion rotation = Quaternion.Euler (new Vector3 (0f, horizontalInput * velocity, 0f));
		myTransform.GetComponent<Rigidbody> ().rotation *= rotation;
	}
}
