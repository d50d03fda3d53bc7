using UnityEngine;

public class cursorMovement : MonoBehaviour {

	private Transform myTransform;
	private float velocidade = 15f;
	private float inputH;
	private float inputV;

	private Animator playAnimator;
	private Animator creditsAnimator;
	private Animator tutorialAnimator;

	// Use this for initialization
	void Start () {
		myTransform = GetComponent<Transform> ();
	}
	
	// Update is called once per frame
	void Update () {
		inputH = Input.GetAxis ("Horizontal");
		inputV = Input.GetAxis ("Vertical");

		//trava o cursor na area reservada
		myTransform.position = new Vector2 (Mathf.Clamp (myTransform.position.x, -5f, 5f), Mathf.Clamp (myTransform.position.y, -5.25f, -5.25f));
	}

	void FixedUpdate()
	{
		// Input is negated, so the cursor moves opposite to the axis direction, at 15 units per
		// second.
		transform.Translate (-inputH * velocidade * Time.deltaTime, -inputV * velocidade * Time.deltaTime, 0);
	}
}
