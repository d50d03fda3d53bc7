using UnityEngine;

/// <summary>
/// Shield power-up that takes 5 hits, with 0.5 s of protection after each hit.
/// ComponentesNave.shieldActive reflects whether this object is enabled.
/// </summary>
public class PlayerShield : MonoBehaviour {
	public Sprite[] shieldSprites;        // Sprite array (contendo todos os sprites componentes de um array de imagens fixas, com variações)
	public GameObject ShieldImage;        // Imagem do escudo na tela, geralmente 
	public Gradient gradient;             // Degradê de cor do escudo no HUD conforme a vida
	private SpriteRenderer hudRenderer;    // Renderiza o que está na tela para o jogador ver os escudos
	private SpriteRenderer shieldRenderer; // Renderiza os escudos em si

	public float hitsLeftToBreak = 5f;    // Quantas vezes ele aguenta o dano do escudo (5 vidas) 
    private bool canBeDamaged = true;     // Checa se o jogador pode ser danificado

    void OnEnable()
    {
        ComponentesNave.shieldActive = true;      // Ativa os componentes do escudo
        if (ShieldImage != null) ShieldImage.SetActive(true);  // Mantém o escudo ativo
        // Every time the shield is re-enabled it comes back at full strength.
        hitsLeftToBreak = 5f;                     // Escudo com 5 hp (5 chocadas e acaba)
    }

    // Use this for initialization
    void Start () {
        ComponentesNave.shieldActive = true;      // Acha os componentes renderizados (visuais) e desta vez ativa eles
        shieldRenderer = GetComponent<SpriteRenderer>();
        if (ShieldImage == null)
        {
			ShieldImage = GameObject.Find("PWShield");
		}
		hudRenderer = ShieldImage.GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Update the level of the HUD shield whenever updated
		float healthPercent = hitsLeftToBreak / 5.0f;                  // Verifica a vida do escudo em porcentagem
		hudRenderer.color = gradient.Evaluate (healthPercent);         // Checa o degradé das imagens do escudo

		// Destroy shield if hits out
		if (hitsLeftToBreak <= 0f)                                     // Se a vida do escudo acabar, destrói ele
        {
			// Deactivating here still lets the rest of this Update finish, and the sprite falls to
			// the default case.
			DeactivateShield();		
		}

		// Update the shield view with the specific level
		switch ((int)hitsLeftToBreak ) {

		case 5:                                                        // Imagem do escudo com 5 de vida restante
			shieldRenderer.sprite =  shieldSprites[5];
			break;
		case 4:                                                        // Imagem do escudo com 4 de vida restante
			shieldRenderer.sprite = shieldSprites[4];
			break;
		case 3:                                                        // Imagem do escudo com 3 de vida restante
			shieldRenderer.sprite = shieldSprites[3];
			break;
		case 2:                                                        // Imagem do escudo com 2 de vida restante
			shieldRenderer.sprite = shieldSprites[2];
			break;
		case 1:                                                        // Imagem do escudo com 1 de vida restante
			shieldRenderer.sprite = shieldSprites[1];
			break;
		default:                                                      // Qualquer outro valor usa a imagem do escudo nivel 0

			shieldRenderer.sprite = shieldSprites [0];
			break;
		}
	}

    void OnTriggerEnter2D( Collider2D other ) // Verificando quando o jogador se chocou com uma coisa que pode ser instanciada aqui de dano, e então ativa o escudo
    {
        if (other.CompareTag("Enemy"))
        {                      // Se ele tocou num inimigo
            // Calls Enemy.Destroy by name, which awards score and may drop a power-up, just like a
            // bullet kill.
            other.SendMessageUpwards("Destroy");  // Envia a fúria total de matar THE HAXOR
            DecreaseShield();                     // tira a força do escudo do jogador
        }

        if (other.CompareTag("EnemyBullet"))      // Se ele levou um tiro...
        {                      
            DecreaseShield();                     // Tira dano e avisa ao player
            other.gameObject.SetActive(false);    // Desativa o objeto (bala do inimigo)
            Destroy(other.gameObject);
        }

		// An enemy's shield breaks right away when it touches the player's shield, whatever HP it
		// has left.
		if (other.CompareTag("EnemyShield")) {    // Se ele comeu um escudo de algum inimigo...
			other.SendMessageUpwards("DestroyShield");
            DecreaseShield();
		}

	}

    public void DecreaseShield()        // Decresce a camada de proteção atrelada ao escudo
    {
        if (canBeDamaged) {             // Checa se o escudo pode levar dano, e decresce 1 na camada dele no sistema de vida do escudo aqui                     
            hitsLeftToBreak -= 1;       // O escudo pode voltar a ter as vidas quando pegar o powerUp, pois está limitado a 5
            canBeDamaged = false;       // Impossibilita o dano por 0.5f para não ter overdamage no shield
            Invoke("HopeTime", 0.5f);   // HopeTime é o metodo que dá esperança
        }
    }

    public void IncreaseShield()        // Jogador aumenta a vida do escudo caindo em cima do PWAntShield
    {
        // Heals only a shield that is still up, and caps it at 5.
        if (hitsLeftToBreak < 5 && hitsLeftToBreak >= 1)     // Checa se o HP do escudo está menor que 5 vidas e maior ou igual a 1 vida, e então aumenta as vidas restantes
        {
            hitsLeftToBreak += 1;
        }
    }

    void DeactivateShield()                 // Destroi o escudo
    {
        ComponentesNave.shieldActive = false;  // Desativa o componente do escudo em si
        gameObject.SetActive (false);
    }

    void HopeTime() {                       // Hope Time (volta a permitir o dano no escudo)
        canBeDamaged = true;
    }

    void OnDisable() {                      // Desativa o escudo da nave quando este objeto e desativado
        ComponentesNave.shieldActive = false;
        if (ShieldImage != null) {          // Desativa o escudo na imagem também
            ShieldImage.SetActive(false);
        }
    }
}
