using UnityEngine;

[System.Serializable]
public class Limites {                                  // Limites da camera
    public float minX;                                  // Lado esquerdo.
    public float maxX;                                  // Lado direito.
    public float minY;                                  // Limite inferior.
    public float maxY;                                  // Limite superior.
}

[System.Serializable]
public class ShakeAttributes {                          // Atributos do tremor na camera, como a 'força'   
    public float amplitude;                             // Força do tremor (experimente mudar)
}                                                       // Camera em si

/// <summary>
/// Follows its target inside the limits with a lag that depends on the frame rate.
/// </summary>
public class GameCamera : MonoBehaviour {
    public GameObject alvo;                             // Alvo a ser observado.
    public Limites limites;                             // Limite do mapa, para o personagem saber onde não anda/não pode ir.
    public ShakeAttributes shake;                       // Chamei no Enemy, no metodo Destroy

    private Transform myTransform;                      // Instanciando a 'Transformation', que é a posição do objeto.

    void Start () {
        myTransform = GetComponent<Transform> ();       // Pegando a transform da camera.
    }
	
	void FixedUpdate () {
        if (alvo == null) {                             // Se no caso o alvo não estiver definido, retorna em branco, sem fazer nada.
            return;                                     // Checa a cada frame.
        }

        Vector3 posicaoAlvo = new Vector3 (alvo.transform.position.x, alvo.transform.position.y, myTransform.position.z); // Direção do alvo, se está acima, abaixo, etc.
        // Z is clamped to between -25 and -20, so a camera set up outside that range is pulled
        // into it.
        posicaoAlvo = new Vector3 (Mathf.Clamp (posicaoAlvo.x, limites.minX, limites.maxX),         // Clamp usado basicamente para fixar alguma coisa, junto a um valor constante.
            Mathf.Clamp (posicaoAlvo.y, limites.minY, limites.maxY), Mathf.Clamp (posicaoAlvo.z, -25f, -20f));

        // t = deltaTime covers only a fraction of the gap per step, so the camera approaches the
        // target and never lands on it exactly.
        myTransform.position = Vector3.Lerp (myTransform.position, posicaoAlvo, Time.deltaTime);    // Usei o lerp para ser mais smooth na aproximação da regra de cima, com a execução do código.
	}

    /// <summary>
    /// Each shake is a single offset of up to amplitude. The next FixedUpdate lerps back toward the
    /// target, so repeated calls only jitter the camera.
    /// </summary>
    public void Shake () {                                                  // Tremor da camera no jogo.
        Vector3 posicaoOriginal = transform.position; 
        transform.localPosition = posicaoOriginal + ((Vector3)Random.insideUnitCircle * shake.amplitude);   // Aplicando a diferença de distancia, criando então o tremor.
    }
}
