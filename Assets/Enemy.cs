using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attached to each enemy ship. Damage arrives only by message (DecreaseHP, DecreaseShield,
/// Destroy), and every kill path removes the Boid from the shared flock list before the object is
/// destroyed.
/// </summary>
public class Enemy : MonoBehaviour {
    // ATRIBUTOS

    public float enemyHP;                           // HP dos inimigos
    public float shieldHP;                          // HP dos escudos que os inimgos podem possuir
    public GameObject enemyBullet;                  // Bala que o inimigo atira
    public GameObject destroyParticle;              // Particula de explosao que surge na destruicao do inimgo
    public GameObject playerDestroyParticle;        // Particula de explosao que surge na destruicao do jogador (caso inimigo colida com a nave do jogador)
    public int scoreValue;                          // Valor de pontos que o inimigo acrescenta no score do jogador caso seja destruido

    public float fireTime;                          // Delay entre os tiros
    public bool adiantar;                           // Manda inimigo adiantar no path
    public bool shoot;                              // Inimigos que apenas atiram aleatoriamente
    public bool preciseShoot;                       // Inimigos que atiram mais compenetrados com sua posicao
    public bool hasShield;                          // Verifica se o inimigo tem escudo
    public AudioClip tiroInimigo;             // Som do tiro do inimigo
    public AudioClip explosaoInimigo;         // Som da explosao do inimigo ao morrer

    /// <summary>
    /// Both damage flags are reset by the same CanTakeDamage call, so a hit on the shield also
    /// reopens the hull after 0.25 s.
    /// </summary>
    private bool canEnemyTakeDamage = true;         // Para evitar dano multiplo, espera X frames caso receba um dano
    private bool canShieldTakeDamage;               // Para evitar dano multiplo
    private GameManager gameManager;                // Guarda as informacoes do GameManager
    private GameObject shield;                      // Sobre o shield, mostrar imagem depois que a imagem no mundo chama a funcao 
    private Boid boid;                              // Adicionar e remover o Boid do bando (util quando dropar powerups)
    // Tiros
    private float nextFire;                         // Guarda o proximo tiro
    private GameObject alvo;
    private GameCamera cam;                         // Camera

    // Use this for initialization
    void Start() {
        GameObject gameManagerObject = GameObject.FindGameObjectWithTag("GameController"); // Encontra o objeto com a tag que procuramos
        if (gameManagerObject != null) {
            gameManager = gameManagerObject.GetComponent<GameManager>();                // Se encontrarmos o objeto, guardamos o script dele
        }
        if (gameManager == null) {
            Debug.Log("Cannot find 'GameController' script");                           // Caso nao encontremos o objeto, mostramos uma mensagem de aviso no console
        }

        GameObject gameCamera = GameObject.Find("Main Camera");                         // Procura a camera
        if (gameCamera != null) {
            cam = gameCamera.GetComponent<GameCamera>();                                // Pega o script dela na cena
        }
        boid = GetComponent<Boid>();                                                    // Objetiva pegar o script dale xD

        // Requires a ComportamentoSeek on the same object; without it this line throws before any
        // shooting coroutine starts.
        alvo = GetComponent<ComportamentoSeek>().alvo;

        // An enemy with adiantar aims at the scene object named "Futuro" instead of the seek
        // target; if that object is absent, alvo is null and neither firing loop ever shoots.
        if (adiantar) {
            alvo = GameObject.Find("Futuro");
        }

        if (shoot) {
            StartCoroutine(Shoot());                                                    // Chama a corotina do laser aleatórios
        }

        if (preciseShoot) {
            StartCoroutine(PreciseShoot());                                             //Chama a corotina de preciseShoot
        }

        if (hasShield) {
            // Takes the first CircleCollider2D in the hierarchy, this object included, so the
            // shield must be the only circle collider under the enemy.
            shield = GetComponentInChildren<CircleCollider2D>().gameObject;             // CircleColliders 2D sao os escudos, ele encontra o componente na hierarquia
            canShieldTakeDamage = true;
        }
    }

    // Update is called once per frame
    void Update() {
        // This runs every frame once the player is dead, so Invoke is queued again each frame
        // until Fireworks destroys the object 1.5 s later.
        if (gameManager.playerIsDead) {
            Invoke("Fireworks", 1.5f);
        }
    }

    /// <summary>
    /// Death effect without score or power-up drop, used when the game ends.
    /// </summary>
    void Fireworks() {
        if (destroyParticle != null) {
            Instantiate(destroyParticle, transform.position, transform.rotation);       // Instancia a particula de explosao
        }

        AudioSource.PlayClipAtPoint(explosaoInimigo, transform.position);

        cam.Shake();                                                                    // Efeito de tremor na camera

        gameObject.SetActive(false);                                                    // Desativa o objeto depois da particula de explosao

        Boid.boids.Remove(boid);                                                        // Remove este objeto da lista de boids

        Destroy(gameObject);
    }

    /// <summary>
    /// One point of damage per call at most, and at most once per 0.25 s; further hits in that
    /// window are ignored, but the HP check still runs.
    /// </summary>
    void DecreaseHP() {                                                                   // Metodo utilizado para retirar dano na vida do inimigo.
        if (canEnemyTakeDamage) {
            enemyHP--;                                                                    // Se estiver pronto para receber dano, decresce 1 na vida
            canEnemyTakeDamage = false;                                                   // Previne o dano ate poder receber novamente

            Invoke("CanTakeDamage", 0.25f);                                               // Chama a funcao CanTakeDamage daqui a 0.25 segundos
        }

        // The check sits outside the cooldown guard, so a hit during the cooldown on an enemy
        // already at 0 HP still destroys it.
        if (enemyHP <= 0) {                                                               // Checa se o HP do inimigo esta em 0 ou menos
            Destroy();
        }
    }

    /// <summary>
    /// Without a shield this does nothing, so the hull is not damaged through this path.
    /// </summary>
    void DecreaseShield() {                                                                 // Decresce a vida do Escudo
        if (hasShield) {                                                                    // Se inimigo possui escudo faz o dano
            if (canShieldTakeDamage) {
                shieldHP--;                                                                 
                canShieldTakeDamage = false;                                                // Previne o dano no HP

                Invoke("CanTakeDamage", 0.25f);                                             // Chama a funcao CanTakeDamage daqui a 0.25 segundos
            }

            // Runs again on later hits after the shield object has been destroyed, so shieldHP can
            // fall further below zero.
            if (shieldHP <= 0) {
                DestroyShield();                                                            // Chama a funcao para destruir o escudo
            }
        }
    }

    void CanTakeDamage() {
        canEnemyTakeDamage = true;                                                          // Depois que o dano é dado o inimigo fica disponível para voltar a receber dano
        if (hasShield && !canShieldTakeDamage) {                                            // Se tiver escudo e ele nao puder receber dano...
            canShieldTakeDamage = true;                                                     // Permite o dano no escudo novamente
        }
    }

    /// <summary>
    /// The name hides Object.Destroy for calls with no argument; Destroy(gameObject) below still
    /// resolves to the Unity overload. The name must stay as it is, because PlayerShield calls it
    /// by string through SendMessageUpwards.
    /// </summary>
    void Destroy() {                                                                    // Destroi o inimigo
        // Drop chance is 12.5%: Random.Range(0f, 1f) can return 1, and anything at or below 0.125
        // spawns a power-up.
        float v_Sorteio = Random.Range(0f, 1f);                                         // Sorteio para drop de powerup
        if (v_Sorteio <= 0.125f) {
            gameManager.PowerUpSpawn();
        }
        if (destroyParticle != null) {
            Instantiate(destroyParticle, transform.position, transform.rotation);       // Instancia a particula de explosao
        }

        AudioSource.PlayClipAtPoint(explosaoInimigo, transform.position);

        cam.Shake();                                                                    // Efeito de tremor na camera

        gameManager.AddScore(scoreValue);                                               // Adiciona o score

        // Deactivating first hides the enemy on this frame, because Destroy only takes effect at
        // the end of the frame.
        gameObject.SetActive(false);                                                    // Desativa o objeto depois da particula de explosao

        Boid.boids.Remove(boid);                                                        // Remove este objeto da lista de boids

        Destroy(gameObject);
    }

    void DestroyShield() {                                                               // Destroi o escudo
        shield.SetActive(false);
        Destroy(shield);
    }

    void OnCollisionEnter2D(Collision2D other) {
        // Two enemies touching each other never destroy each other.
        if (other.gameObject.tag == "Enemy") {                                           // Enemy eh o caso mais provavel: checar Enemy primeiro.
            return;                                                                      // Se colidir entre inimigos, retorna
        }
        // A crash into the player ends the game, and the code below still runs, so the player and
        // this enemy are both destroyed.
        if (other.gameObject.CompareTag("Player")) {                                     // Se a colisao for com o Player, mostra a Particula de explosao no highlander e termina o jogo
            if (playerDestroyParticle != null) {
                Instantiate(playerDestroyParticle, other.transform.position,
                    playerDestroyParticle.transform.rotation);
            }

            gameManager.GameOver();
        }

        // Any other non-enemy collider also destroys both objects, with no score and no entry in
        // the Boid list removed.
        if (destroyParticle != null) {                                                  // Se a particula de destruicao estiver presente, instancia ela na posicao do inimigo
            Instantiate(destroyParticle, transform.position, transform.rotation);
        }

        AudioSource.PlayClipAtPoint(explosaoInimigo, transform.position);

        Destroy(other.gameObject);                                                      // Destroi os dois objetos

        Destroy(gameObject);
    }

    /// <summary>
    /// Waits 3 s, then tests every frame with a 23% chance; fireTime is still the minimum spacing
    /// between shots.
    /// </summary>
    IEnumerator Shoot() {                                                               // Atirar em tempo aleatorio
        yield return new WaitForSeconds(3);
        while (true) {
            if (enemyBullet == null) {
                Debug.LogError("Bala nao encontrada, verifique o objeto no inspetor");
            }

            if (enemyBullet != null && alvo != null) {
                float loteria = Random.Range(0f, 1f);
                // Shares nextFire with PreciseShoot, so an enemy with both flags fires at most
                // once per fireTime.
                if (loteria > 0.77f && Time.time > nextFire) {                          // Se o proximo tiro for permitido...
                    nextFire = Time.time + fireTime;
                    GameObject newBullet = Instantiate(enemyBullet, transform.position, transform.rotation) as GameObject;
                    AudioSource.PlayClipAtPoint(tiroInimigo, transform.position);
                    Rigidbody2D rb2D = newBullet.GetComponent<Rigidbody2D>();
                    // The bullet flies along the enemy's local up at 25 units/s and never aims at
                    // the target directly.
                    rb2D.velocity = transform.up * 25;
                }
            }

            yield return null;
        }
    }

    /// <summary>
    /// Fires only while the target is within 10 units, with no start delay.
    /// </summary>
    IEnumerator PreciseShoot() {
        while (true) {
            if (enemyBullet == null) {
                Debug.LogError("Bala nao encontrada, verifique o objeto no inspetor");
            }
            if (enemyBullet != null && alvo != null) {
                float distancia = Vector3.Distance(transform.position, alvo.transform.position);
                if (distancia < 10 && Time.time > nextFire) {                          // Se o proximo tiro for permitido...
                    nextFire = Time.time + fireTime;
                    GameObject newBullet = Instantiate(enemyBullet, transform.position, transform.rotation) as GameObject;
                    AudioSource.PlayClipAtPoint(tiroInimigo, transform.position);
                    Rigidbody2D rb2D = newBullet.GetComponent<Rigidbody2D>();
                    rb2D.velocity = transform.up * 25;
                }
            }

            yield return null;
        }
    }
}
