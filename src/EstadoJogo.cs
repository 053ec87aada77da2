/*
 * Holds the state of one round: the ship flown, the difficulty, pause, the kill count, and when
 * the round ends. Start sends ad requests flagged in PlayerPrefs, activates the ship, sets the
 * difficulty values in Constantes, and takes the AudioSource on AudioEngine's object. Update
 * watches for the music to stop. AudioEngine sets cenaCarregada when the song starts; once the
 * song has stopped while unpaused, the kill count goes to achievements and leaderboards, the score
 * is saved, and the GameOver scene loads. jogoPausado is the flag the other scripts check before
 * moving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EstadoJogo : MonoBehaviour
{
    public static EstadoJogo instance;
    public bool isTutorial;
    public GooglePlayManagerHandler googlePlayHandler;
    public AtualizadorScore atualizarScoreScript;

    /// <summary>
    /// Read each frame by the audio engine, camera, enemies and spawner, and set here only through
    /// PausarJogo and DespausarJogo.
    /// </summary>
    public bool jogoPausado;
    /// <summary>
    /// Stays false until the song has started, so the end check cannot fire while the file is still
    /// loading.
    /// </summary>
    public bool cenaCarregada;
    private AudioSource musica;

    public GameObject NaveBase;
    public GameObject NaveNightHawk;
    public GameObject NaveThunderstorm;
    public GameObject NaveRift;
    public GameObject NaveNight;
    public GameObject NavePhantom;
    public GameObject NaveDestroyer;
    public GameObject NaveCruiser;
    public GameObject NaveOrion;

    /// <summary>
    /// Incremented by MoveInimigo for each kill and reset in Start.
    /// </summary>
    public int navesDestruidas;
    public GameObject naveEscolhida;
    public EscudoHandler escudoHandler;
    public DanoDuploHandler danoDuplo_Handler;
    public bool isPoderDanoDuploAtivo;
    public Color corPorderDanoDuplo;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

        if (PlayerPrefs.GetInt("PedirNovoInterstitialAD") == 1)
        {
            AdsManager.instance.PedirInterstitialAD();
        }

        if (PlayerPrefs.GetInt("PedirNovoRewardAD") == 1)
        {
            AdsManager.instance.PedirRewardVideoAD();
        }

        navesDestruidas = 0;
        SelecionarNave();
        DificuldadeConfig();
        jogoPausado = false;
        // AudioEngine.instance is set in Awake, which Unity runs before any Start, so it is
        // available here.
        musica = AudioEngine.instance.GetComponent<AudioSource>();
    }

    private void Update()
    {
        VerificaSeTerminou();
    }

    public void PausarJogo()
    {
        jogoPausado = true;
        // A paused AudioSource reports isPlaying as false, which is why the end check also
        // requires jogoPausado to be false.
        musica.Pause();
    }

    public void DespausarJogo()
    {
        jogoPausado = false;
        musica.Play();
    }

    private void VerificaSeTerminou()
    {
        //if the music stoped playing and the game is not paused , then end
        if (cenaCarregada && !musica.isPlaying && !jogoPausado)
        {
            // Each unlock call gets the same kill count, and the handler decides the thresholds.
            googlePlayHandler.Unlock_Firestarter(navesDestruidas);
            googlePlayHandler.Unlock_Wrecker(navesDestruidas);
            googlePlayHandler.Unlock_Destroyer(navesDestruidas);
            googlePlayHandler.Atualiza_Leaderboard_Top_Destroyers(navesDestruidas);
            GuardarPontuacao();

            SceneManager.LoadScene("GameOver");
        }
    }

    private void GuardarPontuacao()
    {
        // Keys are the song name plus "Pontos" or "Medalha". The score and medal are overwritten
        // every round. "MedalhaMaxima" is written when absent or beaten, so it keeps the best
        // medal.
        string nomeMusica = PlayerPrefs.GetString("nomeMusicaEscolhida");

        string musicaKeyPontos = nomeMusica + "Pontos";
        string musicaKeyMedalha = nomeMusica + "Medalha";

        // Score and medal are read from the score script at the moment the round ends.
        int pontosMusica = atualizarScoreScript.pontuacao;
        int medalhaMusica = atualizarScoreScript.CalculaMedalha();

        googlePlayHandler.Atualiza_Leaderboard_Score_Per_Minute(pontosMusica);

        PlayerPrefs.SetInt(musicaKeyPontos, pontosMusica); 
        PlayerPrefs.SetInt(musicaKeyMedalha, medalhaMusica);

        string musicaKeyMedalhaMaxima = musicaKeyMedalha + "Maxima";

        // GetInt returns 0 for a missing key, so HasKey makes sure the first medal is written even
        // when it is 0.
        if (!PlayerPrefs.HasKey(musicaKeyMedalhaMaxima) || PlayerPrefs.GetInt(musicaKeyMedalhaMaxima) < medalhaMusica)
        {
            PlayerPrefs.SetInt(musicaKeyMedalhaMaxima, medalhaMusica);
        }


    }

    public void Escudo_Penalizacao()
    {
        // Forwards a hit on the player to the shield handler.
        this.escudoHandler.SerAtingido();
    }

    public void DanoDuplo_IncrementarEstado()
    {
        // MoveInimigo calls this on each kill while double damage is inactive, so the handler can
        // count toward it.
        this.danoDuplo_Handler.DestruirNave();
    }

    /// <summary>
    /// Seleciona a nave conforme quais as que foram selecionadas pelo utilizador
    /// </summary>
    private void SelecionarNave()
    {
        string naveSelecionadaNome = PlayerPrefs.GetString("NaveSelecionada");
        // A missing or unknown name falls to the default and flies NaveBase. Only the chosen ship
        // is activated here.
        switch (naveSelecionadaNome)
        {
            case "NaveNightHawk":
                NaveNightHawk.SetActive(true);
                naveEscolhida = NaveNightHawk;
                break;
            case "NaveThunderstorm":
                NaveThunderstorm.SetActive(true);
                naveEscolhida = NaveThunderstorm;
                break;
            case "NaveRift":
                NaveRift.SetActive(true);
                naveEscolhida = NaveRift;
                break;
            case "NaveNight":
                NaveNight.SetActive(true);
                naveEscolhida = NaveNight;
                break;
            case "NavePhantom":
                NavePhantom.SetActive(true);
                naveEscolhida = NavePhantom;
                break;
            case "NaveDestroyer":
                NaveDestroyer.SetActive(true);
                naveEscolhida = NaveDestroyer;
                break;
            case "NaveCruiser":
                NaveCruiser.SetActive(true);
                naveEscolhida = NaveCruiser;
                break;
            case "NaveOrion":
                NaveOrion.SetActive(true);
                naveEscolhida = NaveOrion;
                break;
            default:
                NaveBase.SetActive(true);
                naveEscolhida = NaveBase;
                break;
        }
    }

    private void DificuldadeConfig()
    {
        int dificuldadeEscolhida = PlayerPrefs.GetInt("BeatMeDificuldadeJogo");
        Debug.Log("GD" + dificuldadeEscolhida);
        Debug.Log("E" +PlayerPrefs.GetInt("PoderesEscudo"));
        Debug.Log("D" + PlayerPrefs.GetInt("PoderesDanoDuplo"));
        // Double damage starts each round inactive.
        isPoderDanoDuploAtivo = false;
        // Only 2 selects the Intenso set. A value of 1, a missing key (read as 0) or any other
        // value uses Normal. All seven setters run in each branch, so every one of these values is
        // reassigned each round.
        switch (dificuldadeEscolhida)
        {
            case 1:
                Constantes.SetVelocidadeInimigos_Normal();
                Constantes.SetTempoSpawn_Normal();
                Constantes.SetDimensoesInimigos_Normal();
                Constantes.SetDanoBalas_Normal();
                Constantes.SetVelocidadeBalas_Normal();
                Constantes.SetDisparo_IncAjuste_Normal();
                Constantes.SetVidaMinimaInimigo_Normal();
                break;
            case 2:
                Constantes.SetVelocidadeInimigos_Intenso();
                Constantes.SetTempoSpawn_Intenso();
                Constantes.SetDimensoesInimigos_Intenso();
                Constantes.SetDanoBalas_Intenso();
                Constantes.SetVelocidadeBalas_Intenso();
                Constantes.SetDisparo_IncAjuste_Intenso();
                Constantes.SetVidaMinimaInimigo_Intenso();
                break;
            default:
                Constantes.SetVelocidadeInimigos_Normal();
                Constantes.SetTempoSpawn_Normal();
                Constantes.SetDimensoesInimigos_Normal();
                Constantes.SetDanoBalas_Normal();
                Constantes.SetVelocidadeBalas_Normal();
                Constantes.SetDisparo_IncAjuste_Normal();
                Constantes.SetVidaMinimaInimigo_Normal();
                break;
        }
    }
}
