using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps one music object alive across scenes.
/// </summary>
public class MusicPlayer : MonoBehaviour {

    public static MusicPlayer instance = null;      // Instanciando a musica no objeto 'MusicPlayer'.

    public static MusicPlayer Instance {            // Apenas para ser publica. 
        get {
            return instance;
        }
    }

    void Awake () {                                            // Fazendo a musica ficar em jogo dps que troca de cena, enquanto mantiver o mesmo objeto com esse script atrelado, a musica se mantem.                                             
        // Each scene that loads with its own copy destroys that copy, so the first object found
        // keeps playing without a restart.
        if (instance != null && instance != this) {            // Se ja existe uma instancia & ela for diferente desse script...
            Destroy (gameObject);                              // Destrói esta cópia do objeto com esse script atrelado.
            return;
        }

        instance = this;                                       // Guarda esta instancia como a unica
        DontDestroyOnLoad (gameObject);                        // Mantem o objeto ao trocar de cena
    }
}
