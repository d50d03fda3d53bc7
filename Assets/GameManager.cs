using System.Collections.Generic;         // Adicionado para usar as 'Queues' (Filas)
using System.Collections;                 // Adicionado para usar as corrotinas, para variadas utilizacoes
using System;                             // Adicionado para usar o atributo Serializable
using UnityEngine;
using UnityEngine.UI;

[Serializable]                            // Pode ser editavel pela Unity
public class Inimigos {                   // Escreve os inimigos e aplica informacoes sobre eles na Unity
    public string name;                   // Escreve uma informacao de alerta sobre cada pacote (wave) de HINOs
    public float delay;                   // Delay entre cada HINO
    public GameObject prefabInimigo;      // O HINO em si, recebendo informacoes da pasta Prefabs
    public int spawnCount;                // Informacao de quantos HINOs vao sair por vez, por pacote (wave)

    public string message;                // Mensagem do sistema de administracao da nave mãe
}

[Serializable]
public class Waves {                       // Waves
    public string name;                    // Nome da Wave
    public List <Inimigos> inimigos;      //recebe informacoes sobre os HINOs
}

public class GameManager : MonoBehaviour {    // inicio
    public Texture2D scoreTexture;            // Recebe textura de score da pasta /resources (que configuramos no PSD)                    
    public Texture2D highScoreTexture;        // Recebe textura de high score da pasta /resources (que configuramos no PSD)
    /// <summary>
    /// Static and shared with PlayerGun. Start rebuilds it on every scene load so it holds no
    /// destroyed bullets from the last run.
    /// </summary>
    public static Queue<GameObject> playerBullet; // Realiza a fila dos tiros da nave do jogador em Queue!
    public Font font;

    public AudioSource SFXMotor;
    public AudioSource PlayerExplosion;

    public GameObject[] spawnPoints;          // Recebe e acopla o ponto de spawn dos HINOS da pasta Prefabs
    public GameObject playerBulletPrefab;     // Recebe e acopla a bala da nave do jogador, da pasta Prefabs
    public float spawnWait;                   // Tempo de espera no ponto de spawn dos HINOs

    public GameObject pwObject;               // Recebe e acopla o PWAntShield da pasta Prefabs

    public List<Waves> waves;                 // Recebe as informacoes dos HINOs, suas waves (pacotes) e informacoes de cada um. 

    public bool playerIsDead;                 // Verifica se o jogador está morto
    public bool isPause;                      // Verifica se o jogo está ativo ou pausado

    [HideInInspector]
    public bool gameStart;                    // Verfica se o jogo está aberto ou não.

    private Waves m_WaveAtual;                // Guarda a wave atual que está no jogo (por pacote de HINOs)
    public Waves CurrentWave                  // Acesso somente leitura a wave atual
    {
        get {
            return m_WaveAtual;               // Retorna a wave atual
        }
    }

    private GameObject PausedImage;           // - GameObject da imagem de pausado no PSD
    private GameObject Image1;
    private GameObject Image2;                // Imagens que aparecem na contagem: 3, 2, 1
    private GameObject Image3;
    private GameObject GameOverImage;         // - GameObject da imagem do final de Game Over
    private GameObject RestartImage;          // - GameObject da imagem de Restart no final do Game Over
    private GameObject AButtonImage;          // - GameObject do Botao de Restart final do Game Over
    private GameObject MenuImage;             // - GameObject da imagem de Menu que vai para o Menu Principal
    private GameObject BButtonImage;          // - GameObject do Botao de Menu que vai para o menu Principal
    private GameObject slowMotionBar;

    /// <summary>
    /// After each full pass through the waves the delays are multiplied by this. At 0.9, the third
    /// pass waits 0.81 times the configured delay.
    /// </summary>
    public float difficultyFactor = 0.9f;     // Aumenta a dificuldade encurtando o delay entre os HINOs a cada volta pelas waves
    private float m_DelayFactor = 1.0f;       // Aumenta a dificuldade igual a cima

    private bool gameOver;                    // Configura e verifica se o jogo pode ser continuado a partir do restart ou termina
    private bool restart;                     // Busca por gameOver

    private int score;                        // Inicia a score no 0
    private int highScore;                    // Inicia o highScore no 0

    private string scoreText;                 // transforma o inteiro em uma string.
    private string highScoreText;             // transforma o inteiro em uma string.

    void Awake() {                                                           // Acha os objetos no jogo para associar as acoes aos botoes corretos
        GameOverImage = GameObject.Find("GameOver");
        AButtonImage = GameObject.Find("AButton");
        RestartImage = GameObject.Find("Restart");
        BButtonImage = GameObject.Find("BButton");
        MenuImage = GameObject.Find("Menu");
        PausedImage = GameObject.Find("Paused");
        slowMotionBar = GameObject.Find("SlowMotionBar");
        Image1 = GameObject.Find("1");
        Image2 = GameObject.Find("2");
        Image3 = GameObject.Find("3");
    }

    void Start() {                                                       // Inicio mesmo
        // Start has to run before any PlayerGun shot; Dequeue on an empty or null queue throws.
        playerBullet = new Queue<GameObject> ();                        // reinstancia a fila dos tiros da nave do jogador, deixando limpo
        if (!PlayerPrefs.HasKey ("highScore")) {                        // se nao ha um highScore no jogo...
            highScore = 0;                                              // O high Score é automaticamente colocado como zerado
        } else {
            // highScoreText is set only when a saved score exists, so with none the label stays
            // empty until after a game over.
            highScore = PlayerPrefs.GetInt ("highScore");               // Se ha high Score ainda, a variavel é obtida a partir de PlayerPrefs
            highScoreText = highScore.ToString ();                      // Transforma o inteiro em uma string.
        }

        for (int i = 0; i < 41; i++) {                                  // Cria uma fila de 41 tiros
            GameObject bullet = (GameObject)Instantiate(playerBulletPrefab, Vector3.zero, Quaternion.identity);     // Instancia a criação da bala e o movimento que faz com a fila de tiros na página
            bullet.SetActive (false);                                   // Desativa a bala ate ela ser disparada
            playerBullet.Enqueue (bullet);                              // Adiciona mais uma bala na queue
        }
        
        PausedImage.SetActive(false);                                   // Inicia no jogo com tudo desativo menos o fundo
        GameOverImage.SetActive (false);
        AButtonImage.SetActive(false);
        RestartImage.SetActive (false);
        MenuImage.SetActive (false);
        BButtonImage.SetActive (false);
        Image1.SetActive (false);
        Image2.SetActive (false);
        Image3.SetActive (false);

        score = 0;                                                              // Inicia a score em 0.
        UpdateScore ();                                                         // Chama o score para atualizar logo em seguida e mostrar ( = 0)

        StartCoroutine (Countdown());                                           // Chama a corroutina de contagem antes de liberar o jogo e o som do motor
    }
	
	void Update () {                                                            // Gerencia a pausa e o restart do jogo
	    if (Input.GetButtonDown ("Pause") && !gameOver) {                       // Se botao P for apertado e o jogo nao estiver finalizado...
            StopThis ();                                                        // ATIVA a troca de pausa para despausa e vice-versa
        }

        // Submit reloads the current scene; Cancel is checked with GetButton, so holding it also
        // works. Neither call resets Time.timeScale.
        if (restart) {                                                          // Restart eh feito a partir do gameOver
            if (Input.GetButtonDown ("Submit")) {                               // Se apertar A, reinicia (Application.loadedLevel)
                Application.LoadLevel (Application.loadedLevel);
            }
            if (Input.GetButton("Cancel")) {                                    // Apertar B na tela de Gameover
                Application.LoadLevel("CenaMenu");
            }
        }

        // Runs every frame after game over, so another DelayGameOver coroutine starts each frame;
        // they all just switch the same images on.
        if (gameOver) {                                                         // Se gameOver ...
            StartCoroutine (DelayGameOver ());                                  // Ele pega o delay para ter um espaço entre a explosao da nave/highlander e ir para o restart
            playerIsDead = true;                                                // No script do Enemy, caso playerIsDead, chama a destruicao final dos inimigos xD
        }
    }

    /// <summary>
    /// Writes to PlayerPrefs only when there is no saved value yet or the score beats it. A tie
    /// changes nothing.
    /// </summary>
    void HighScoreUpdate() {                                                    // Nada mais do que update no highScore
        if (!PlayerPrefs.HasKey ("highScore")) {                                // Nao ha high Score...
            PlayerPrefs.SetInt ("highScore", score);                            // Salva na variavel de armazenamento. 
            PlayerPrefs.Save ();                                                // Salva o jogo mesmo para que nao perca quando fechar
            highScore = score;                                                  // Depois de tudo isso, declara que highScore tem que estar igual ao Score (Score atual)
        } else {                                                                // Se ha highScore...
            highScore = PlayerPrefs.GetInt ("highScore");                       // Pega da variavel de armazenamento ele e ve qual e o highScore
            if (score > highScore) {                                            // Se o score eh maior...
                PlayerPrefs.SetInt ("highScore", score);                        // salva de volta highScore para recarregar depois da variavel de armazenamento e ageitar o jogo novo
                PlayerPrefs.Save ();                                            // Salva novamente o highScore para a variavel de armazenamento
                highScore = score;                                              // Filtra o HighScore igualando a pontuacao do jogador ao atual do HighScore
            }
        }
        highScoreText = highScore.ToString ();                                  // Mostra o highScore atualizado
    }

    public void AddScore(int points) {                                          // Após a destruicao do inimigo, junta ao score, um score do nivel atual 
        score += points;                                                        // Soma os pontos
        UpdateScore ();                                                         // Diz para atualizar a tela com o score atualizado
    }

    private void UpdateScore() {                                                // Nada mais do que update do score
        scoreText = score.ToString();                                           // Transforma o score em texto, de int que ele eh
    }

    /// <summary>
    /// Waits 1.5 s of scaled time, so a pause during the countdown stretches it.
    /// </summary>
    IEnumerator Countdown () {                                                  // Contagem antes de o jogador poder comecar o jogo em si, inclusive para as naves inimigas entrarem da forma confortavel.
        SFXMotor.mute = true;
        Image3.SetActive (true);                                                // Ativam a cada meio segundo um valor e retornam o que estava no jogo com relação a imagem
        yield return new WaitForSeconds (0.5f);
        Image3.SetActive (false);
        Image2.SetActive (true);
        yield return new WaitForSeconds (0.5f);
        Image2.SetActive (false);
        Image1.SetActive (true);
        yield return new WaitForSeconds (0.5f);
        Image1.SetActive (false);
        SFXMotor.mute = false;
        GameStart ();                                                           // Depois da contagem o jogador pode começar o jogo.
    }

    /// <summary>
    /// Loops through every wave forever until the game ends. GameOver's StopAllCoroutines is what
    /// really stops it.
    /// </summary>
    IEnumerator SpawnEnemy() {                                                  // Corrotina para spawn dos inimigos em Spawn Points
        m_DelayFactor = 1.0f;                                                   // Delay do jogador esta 1.0f
        while (gameStart && !gameOver) {                                        
            foreach (Waves wave in waves)                                       // Foreach - Percorremos todas as waves de acordo com o nosso sistema de pacotes
            {                   
                m_WaveAtual = wave;                                             // Guarda a wave percorrida como wave atual
                foreach (Inimigos inimigo in wave.inimigos)                     // Percorre os inimigos de cada wave
                {                                                                        // percorrendo todos os inimigos do tipo e faz o spawn deles
                    // A delay of zero or less adds no wait.
                    if (inimigo.delay > 0)
                        yield return new WaitForSeconds (inimigo.delay * m_DelayFactor); // Cria um delay na corrotina, quando os inimigos esperam para dar spawn da Wave.

                    if (inimigo.prefabInimigo != null && inimigo.spawnCount > 0)         // Se o prefabInimigo (HINO) existir e o spawn for maior que 0...
                    {
                        for (int k = 0; k < inimigo.spawnCount; k++) {                   // Começa o spawn de acordo com o número máximo de naves
                            GameObject enemy = inimigo.prefabInimigo;                    // O inimigo eh instanciado
                            // Requires at least one spawn point; with an empty array the index is
                            // out of range.
                            Vector3 spawnPosition = spawnPoints [UnityEngine.Random.Range (0, spawnPoints.Length)].gameObject.transform.position;  // Pega um ponto de spawn aleatorio e puxa o local dele
                            Quaternion spawnRotation = Quaternion.identity;                                    // Rotacao inicial da nave no spawn
                            Instantiate (enemy, spawnPosition, spawnRotation);                                 // O spawn das naves é instanciado

                            // spawnWait is not scaled by the difficulty factor, so only the wave
                            // delays get shorter.
                            yield return new WaitForSeconds (spawnWait);                                       // Delay na corrotina para o spawn da próxima nave aconteceh dps
                        }
                    }
                }
                // Guarantees at least one frame per wave, so a pass with no delays and no spawns
                // cannot hang the game.
                yield return null;                                              // Termina a wave - Os delays de proxima wave e proxima nave sao feitos em cima
            }
            m_DelayFactor *= difficultyFactor;                                  // Dificuldade do jogo eh ajustada.
            yield return null;                                                  // Qnd termina todas as waves, recomeça com a dificuldade ajustada.
        }
    }

    IEnumerator DelayGameOver() {                                           // Espera que a explosão acabe para gerenciar o gameOver a partir daí
        yield return new WaitForSeconds (0.5f);                             // Coloca o aviso de gameOver caso o jogador quiser continuar o jogo ou voltar para o menu.
        RestartImage.SetActive(true);
        AButtonImage.SetActive(true);
        MenuImage.SetActive(true);
        BButtonImage.SetActive(true);
        restart = true;                                                     // Deixa o botao de restart disponivel
    }

    public void PowerUpSpawn() {
        // The int overload of Random.Range excludes the maximum: x is -40..39 and y is -10..9.
        Vector3 aux = new Vector3(UnityEngine.Random.Range(-40,40), UnityEngine.Random.Range(-10,10), 0);
        Instantiate(pwObject, aux, Quaternion.identity);
    }

    void GameStart() {
        gameStart = true;                                                   // Gerencia o gamestart: -- Muita coisa nao deixa rodar antes disso --
        StartCoroutine (SpawnEnemy());                                      // Chama a corrotina SpawnEnemy
    }

    /// <summary>
    /// Also resets timeScale to 1, in case slow motion was active when the player died.
    /// </summary>
    public void GameOver() {                                                // Jogo terminou: Score, Para tudo, Inicializa os aglomerados de botoes auxiliadores do Restart
        PlayerExplosion.Play();
        slowMotionBar.SetActive(false);
        GameOverImage.SetActive(true);
        gameOver = true;                                                    // Gerencia o game como gameOver (game terminou)
        // Stops only coroutines on this manager; enemy firing loops keep running.
        StopAllCoroutines ();                                               // Para todas as corroutinas porque se encerra o jogo.
        HighScoreUpdate ();                                                 // Chama o Update do HighScore caso a pontuacao tenha sido a maior
        Time.timeScale = 1.0f;
    }

    public void StopThis() {                                                 // Mecanica de PAUSE
        isPause = !isPause;                                                 // Ao chamar a funcao, dependendo do valor atual, troca para o contrario (tipo Pausa0 --> Pausa1)
        if (isPause) {                                                      // Se estiver no valor true: Para o jogo e mostra os itens de pausa
            SFXMotor.mute = true;
            print("Paused");
            Time.timeScale = 0f;
            PausedImage.SetActive(true);
        } else {                                                            // Se estiver no valor false: Retorna ao jogo e termina os itens de pausa
            SFXMotor.mute = !gameStart;                                     // Durante a contagem o motor continua mudo
            Time.timeScale = 1f;
            PausedImage.SetActive(false);
        }
    }

    /// <summary>
    /// Positions are fixed pixels, so the layout does not adapt to resolution. The style changes
    /// modify the shared skin label for the whole game.
    /// </summary>
    void OnGUI() {                                                          // OnGUI - Labels de score e high score na tela do jogador

        #region Fonts / Font Size
        GUIStyle estilo = GUI.skin.GetStyle ("label");                      // Pega o estilo de label para as funcoes abaixo
        estilo.font = font;                                                 // Atribui a fonte passada como parametro no inspetor ao GUI
        estilo.fontSize = 34;                                               // Mudar o tamanho da fonte
        #endregion
        #region Score & High Score
        GUI.Label(new Rect(5,10,100,80), scoreTexture );                    // Adiciona o label de score. (posX, posY, sizeX, sizeY)
        GUI.Label(new Rect(125,25,200,200), scoreText );                    // Faz a score ser um label de GUI

        GUI.Label(new Rect(550,10,200,100), highScoreTexture);              // Adiciona o label de high score.
        GUI.Label(new Rect(755,25,200,200), highScoreText);                 // Faz o highScore ser um label de GUI
        #endregion
    }
}
