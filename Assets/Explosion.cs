/*
 * Hides this object's sprite and spawns the particle prefab at its position with no rotation,
 * using the transform and renderer cached in Start.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
    public GameObject particula;                // Particula a ser instanciada
    private Transform _myTransform;
    private SpriteRenderer _myRenderer;

    void Start () {
        _myTransform = GetComponent<Transform> ();
        _myRenderer = GetComponent<SpriteRenderer> ();
	}
	
	void InstanciarParticulas () {
        // Only the renderer is disabled, so the object stays in the scene.
        _myRenderer.enabled = false;                                                               // Desliga o renderer da bomba
        if (particula != null) {
            Instantiate (particula, _myTransform.position, Quaternion.identity);    // Instancia a particula
        }
	}
}
