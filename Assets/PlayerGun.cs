using UnityEngine;


/// <summary>
/// Fires from the static GameManager queue, with no pool of its own.
/// </summary>
public class PlayerGun : MonoBehaviour
{
    public float fireTime = 0.05f;                                          // Tempo de espera para o proximo disparo em segundos.
    public AudioSource TiroNave;

    private float nextFire;                                                 // Calcula o proximo disparo.
    private Transform myTransform;                                          // Verifica a posição atual do transform.

	// Use this for initialization
	void Start () 
    {
        myTransform = GetComponent<Transform>();                            // Pega o transform para perto do player Pivot na hierarquia. Origem da bala.
	}
	
	// Update is called once per frame
	void Update () 
    {
	    // Time.time slows with timeScale, so during slow motion shots come slower in real time,
	    // and none come while paused.
	    if (Input.GetButton ("Fire") && Time.time > nextFire) {
            nextFire = Time.time + fireTime;
            Fire();
        }
	}

    void Fire()
    {
        TiroNave.Play();

        // Throws if the queue is empty or GameManager.Start has not run yet.
        GameObject bullet = GameManager.playerBullet.Dequeue ();             // Primeira bala da queue
        bullet.transform.position = myTransform.position;                   // Posição da bala
        bullet.transform.rotation = myTransform.rotation;                   // Rotacional da bala
        bullet.gameObject.SetActive(true);                                  // Ativar aparecimento da bala no jogo
        // 50 units/s along the gun's up, twice the enemy bullet speed.
        bullet.GetComponent<Rigidbody2D>().velocity = myTransform.up * 50;  // Velocidade da bala em si

    }
}
