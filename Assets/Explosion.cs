using UnityEngine;

/// <summary>
/// The file name and class name differ; Unity ties a MonoBehaviour to its file name, so this class
/// may fail to attach as a component.
/// </summary>
public class Explosion : MonoBehaviour {
    public GameObject particula;                // Particula a ser instanciada
    private Transform _myTransform;
    private SpriteRenderer _myRenderer;

    void Start () {
        _myTransform = GetComponent<Transform> ();
        _myRenderer = GetComponent<SpriteRenderer> ();
	}
	
	/// <summary>
	/// Called only by name, for example from an animation event; it hides the sprite and leaves the
	/// object alive.
	/// </summary>
	void InstanciarParticulas () {
        _myRenderer.enabled = false;                                                               // Desliga o renderer da bomba
        if (particula != null) {
            Instantiate (particula, _myTransform.position, Quaternion.identity);    // Instancia a particula
        }
	}
}
