using UnityEngine;
using System.Collections;   //Adicionado para usar IEnumerator

/// <summary>
/// Steering rotates the ship, and the rigidbody keeps pushing it forward. Braking uses a
/// slow-motion budget that refills while not braking.
/// </summary>
public class PlayerMovement : MonoBehaviour {
    public float rotateVelocity;        // Velocidade de rotação da nave, vindo do A e D do teclado
    public float velocidade;            // Velocidade do jogador em si, em linha reta.
    public Gradient gradient;
    public AudioSource SFXmotor;        // Som do motor da nave

    private float movimento;            // Meremental de movimento, retornando sempre 0 no incio e atualizando conforme a curva que traçamos com o float.
    private float baseRotateVelocity;   // Guarda a velocidade de rotação base da nave.

    private Transform _myTransform;     // Guarda o componente (Posição) do script em si, atrelado ao objeto 'Player'
    private Rigidbody2D _myRig;         // Guarda o componente (Rigidbody) do script em si, atrelado ao objeto 'Player'
    private GameObject slowMotionBar;   // Guarda a variável da barra de slowMotionBar.
    private GameObject readyText;       // Guarda o texto de Ready.
    private GameObject chargingText;    // Guarda o texto de Charging.
    private GameManager _gmScript;      // Guarda o script do GameManager.
    /// <summary>
    /// Slow-motion budget: starts full at 75, drops 1 per physics step of slow motion and refills
    /// 0.5 per step, so a full refill takes 150 steps.
    /// </summary>
    private float slowDown = 75.0f;     // Variável inicial da função Slow-Motion, pega do 75 para começar a rodar a função.

    /// <summary>
    /// Starts false, so slow motion is available only after the first full recharge check.
    /// </summary>
    private bool ChargeMax;             // Variável booleana para o checking da função de Slow-Motion (Disponível para usar ou não)

    // Use this for initialization
    void Start () {
        _myTransform = GetComponent<Transform>();           // Pega o componente do script de posição, ver o que tem atrelado.
        _myRig = GetComponent<Rigidbody2D>();               // Pega o componente do script de Rigidbody, ver o que tem atrelado.
        baseRotateVelocity = rotateVelocity;                // Checking da velocidade de rotação da arena.

        readyText = GameObject.Find("ReadyText");           // Guardando os objetos de Ready e de Charging.
        chargingText = GameObject.Find("ChargingText");     // Guardando os objetos de Ready e de Charging.
        slowMotionBar = GameObject.Find("SlowMotionBar");

        _gmScript = GameObject.Find("GameManager").GetComponent<GameManager> ();
        chargingText.SetActive(false);                          // Inicia o jogo sem o texto de carregamento por padrão
    }
	
	// Update is called once per frame
	void Update () {
        // Hard bounds of ±48 x and ±18.75 y are applied every frame, on top of the physics.
        _myTransform.position = new Vector2(Mathf.Clamp(GetComponent<Rigidbody2D>().transform.position.x, -48, 48),
            Mathf.Clamp(GetComponent<Rigidbody2D>().transform.position.y, -18.75f, 18.75f));

        if (_gmScript.playerIsDead)                             // Caso o jogador morra, ele não consegue mais usar o Slow Motion, então para de mostrar a barra.
        {
            slowMotionBar.SetActive(false);
        }
	}

    void FixedUpdate () {
        movimento = Input.GetAxis ("Horizontal");                   // A recebe movimento para esquerda, D recebe movimento para direita. Valores entre -1 e 1.

        Move (movimento);                                           // Envia pos para o metodo
        // Before the countdown ends, the ship only rotates: no thrust, no brake.
        if (_gmScript.gameStart)                                    // Depois da contagem, o jogador pode passar a usar o slow motion. Check
        {
            if (Input.GetButton("Brake"))                           // Se apertar o botão Break/Freio, o Slow Motion de Break é acionado
            {
                // Using deltaTime as t slows the ship gradually and never stops it exactly.
                _myRig.velocity = Vector2.Lerp(_myRig.velocity, Vector2.zero, Time.deltaTime);      // Para a velocidade da nave, funciona no mesmo modo que a álgebra (para reduzir a velocidade. se não, teria que ser colocado um valor fixo)
                SFXmotor.mute = true;
                // At 1 the budget is spent and slow motion is refused until a full recharge sets
                // ChargeMax again.
                if (ChargeMax && slowDown > 1.0f)                                                   // Check de ChargeMax e slowDown mais que 1.0f (O atribuido inicialmente para poder detectar/começar a função)
                {
                    slowDown -= 1;                                                                  // Desajusta o valor de variavel de apoio -1 slowDown depois de entrar na slow motion
                    Time.timeScale = 0.5f;                                                          // Escala dos tempos do jogo (slow motion basicamente se usa por aqui)
                    readyText.SetActive(false);                                                     // Desativa o readyText enquanto o slow motion e usado
                }
                else                                                                                // Se for igual ou menor que 1.0f slowDown
                {
                    Time.timeScale = 1.0f;                                                          // Desativa completamente a função, forçando o game a voltar ao normal.
                }
            }
            else                                                    // Se não apertar o botão de Break/Freio...
            {                                                       // Multiplica-se a velocidade normal da velocidade da nave por valores/variavel de apoio.
                // t = 0.5 closes half the gap to full speed each physics step, so thrust is nearly
                // instant.
                _myRig.velocity = Vector2.Lerp(_myRig.velocity, transform.up * velocidade, 0.5f);   // Lerp: Função de interpolação, basicamente faz a velocidade ficar rítmica e mais tranquila do que se ele não fosse ter.
                Time.timeScale = 1.0f;                                                              // Retornam todas as funcionalidades a desativação do Break.
                SFXmotor.mute = false;
                RechargeSlowDown();     // Recarrega a barra de slow Break
            }
        }
    }

    void Move(float rMovimento) {                               // Metodo para mover o player para os lados segurando A ou D, rotacionando só a mascara da nave, mantendo todo o resto.
        // Divides by timeScale so turning keeps its real-time speed at 0.5 scale. At scale 0 this
        // gives infinity; the pause stops FixedUpdate, so it is not reached.
        rotateVelocity = baseRotateVelocity / Time.timeScale;  // aumenta a velocidade de rotacao durante os efeitos de lento.

        float rotation = rMovimento * rotateVelocity;

        GetComponent<Rigidbody2D>().transform.rotation *= Quaternion.Euler(0f, 0f, -rotation);      // Rotaciona a nave em torno do eixo Z (plano XY)
	}

    void RechargeSlowDown ()                                    // Método para recarregar slow break
    {
        // Any recharge step clears ChargeMax, so slow motion stays locked until the bar is
        // completely full.
        if (slowDown < 75.0f && slowDown >= 0.0f)               // Se o valor de slow break for atingido ele para de recarregar
        {
            ChargeMax = false;                                  // Desativa o Charge Max caso esteja ativado
            slowDown += 0.5f;                                   // Acrescenta +0.5f aos poucos na variável de apoio da barra de Slow motion
            chargingText.SetActive(true);                       // Ativa o texto de carregamento
        }
        // Exact compare is safe only because the budget moves in steps of 1 and 0.5 from 75, which
        // are exact in float.
        if (slowDown == 75.0f) {                                // Caso o total seja atingido, jogador entao pode utilizar o slow motion novamente
            ChargeMax = true;                                   // Ativa o Charge Max caso esteja desativado
            chargingText.SetActive(false);                      // Desativa/ajusta os paineis de ready e charging: 
            readyText.SetActive(true);                          // O pronto estará ativado e o de charging carregando estará desativado
        }
    }
}
