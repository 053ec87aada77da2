/*
 * Checks the start menu: theme playback and the background pulse driven by its intensity, and the
 * options panel animation. It also covers music and sound toggles kept in PlayerPrefs, the
 * difficulty and power settings, the tutorial, screen setup, the exit dialog, outside links, ship
 * colours and the Play transition. Restarting with Anfitriao.Iniciar on the same music and data
 * folders is how a test confirms that a setting lasts into a new session.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTestes : Jogo {

    [Fact]
    public void Tema_toca_e_pulsa_o_fundo() {
        string tema = Cancao("Tema - Forte", 2);
        Iniciar();
        AudioSource fonte = Obj("Musica").GetComponent<AudioSource>();
        Assert.True(fonte.isPlaying);
        // Before the louder clip plays, intensity sits at 0.1.
        Assert.Equal(0.1f, Obj("Musica").GetComponent<MenuInicialMusica>().intensidade);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicaOn"));
        // The tema file is loaded as a clip and played directly on the menu source, so the pulse
        // reacts to its samples.
        fonte.clip = new WWW("file://" + tema).GetAudioClip(false, false);
        fonte.Play();
        Cmd("wait 0.5");
        float intensidade = Obj("Musica").GetComponent<MenuInicialMusica>().intensidade;
        // After half a second the intensity lies between 0.15 and 0.6, and both background images
        // use it as their alpha.
        Assert.InRange(intensidade, 0.15f, 0.6f);
        Assert.Equal(intensidade, Obj("Fundo").GetComponent<Image>().color.a);
        Assert.Equal(intensidade, Obj("AmostraFundo").GetComponent<Image>().color.a);
    }

    [Fact]
    public void Painel_de_opcoes_abre_e_fecha() {
        Iniciar();
        Cmd("click Opcoes", "wait 0.5");
        // Opening scales the panel to nearly 1 and swaps the sample sprite to its ON version; a
        // second click shrinks it back toward 0.
        Assert.True(Obj("PainelOpcoes").transform.localScale.x > 0.95f);
        Assert.Equal("OpcoesON", Obj("Amostra").GetComponent<Image>().sprite.name);
        Cmd("click Opcoes", "wait 0.5");
        Assert.True(Obj("PainelOpcoes").transform.localScale.y < 0.05f);
        Assert.Equal("OpcoesOFFFundo", Obj("AmostraFundo").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void Musica_liga_e_desliga_e_fica_guardada() {
        Iniciar();
        Cmd("click MusicaON");
        Assert.False(Obj("Musica").GetComponent<AudioSource>().isPlaying);
        Assert.Null(Obj("MusicaON"));
        Assert.Equal(0, PlayerPrefs.GetInt("MusicaOn"));
        // Restarting keeps MusicaOn at 0, so the theme stays silent in the new session.
        Anfitriao.Iniciar(musicas, dados);
        Assert.False(Obj("Musica").GetComponent<AudioSource>().isPlaying);
        Cmd("click MusicaOFF");
        Assert.True(Obj("Musica").GetComponent<AudioSource>().isPlaying);
        Assert.NotNull(Obj("MusicaON"));
        Assert.Equal(1, PlayerPrefs.GetInt("MusicaOn"));
    }

    [Fact]
    public void Efeitos_de_som_ligam_e_desligam() {
        Iniciar();
        Assert.Null(Obj("SomON"));
        // Sound effects start off; once they are on, the escape key plays the back button's sound
        // and opens the exit dialog, which Nao then closes.
        Cmd("click SomOFF", "key escape");
        Assert.Equal(1, PlayerPrefs.GetInt("SomJogoOn"));
        Assert.True(Obj("BotaoBack").GetComponent<AudioSource>().isPlaying);
        Cmd("click Nao", "click SomON", "wait 0.5", "key escape");
        Assert.Equal(0, PlayerPrefs.GetInt("SomJogoOn"));
        Assert.NotNull(Obj("SomOFF"));
        Assert.False(Obj("BotaoBack").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Definicoes_escolhidas_ficam_guardadas() {
        Iniciar();
        Cmd("click Definicoes");
        // Unselected difficulty buttons have red 0.196, and the selected one turns to 1.
        Assert.Equal(0.196f, Obj("Intenso").GetComponent<Image>().color.r);
        Cmd("click Intenso", "toggle EscudoToggle", "toggle DanoDuploToggle");
        Assert.Equal(1f, Obj("Intenso").GetComponent<Image>().color.r);
        Cmd("click Guardar");
        Assert.Null(Obj("MenuDefinicoes"));
        // Guardar writes difficulty 2 for Intenso and 1 for each toggled power, then closes the
        // settings menu.
        Assert.Equal((2, 1, 1), (PlayerPrefs.GetInt("BeatMeDificuldadeJogo"), PlayerPrefs.GetInt("PoderesEscudo"), PlayerPrefs.GetInt("PoderesDanoDuplo")));
    }

    [Fact]
    public void About_abre_e_tutorial_abre_uma_vez() {
        // AbrirTutorial 1 shows the tutorial at start; after a restart it no longer appears.
        Iniciar("int\tAbrirTutorial\t1");
        Assert.NotNull(Obj("Tutorial"));
        Cmd("click About");
        Assert.NotNull(Obj("PainelAbout"));
        Anfitriao.Iniciar(musicas, dados);
        Assert.Null(Obj("Tutorial"));
    }

    [Fact]
    public void Ecra_em_9_16_a_60_fps_sem_dormir() {
        Iniciar();
        Screen.SetResolution(900, 1600, true);
        SceneManager.LoadScene("Menu Inicial");
        Cmd("wait 0");
        // A 900x1600 screen is set to 864x1536, still 9:16, with 60 fps and sleep disabled.
        Assert.Equal((864, 1536), (Screen.width, Screen.height));
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void Sair_pelo_botao_de_voltar() {
        Iniciar();
        Cmd("key escape", "wait 0.3");
        Assert.NotNull(Obj("MenuSair"));
        Cmd("click Nao");
        Assert.Null(Obj("MenuSair"));
        Cmd("key escape", "wait 0.3", "click Sim");
        // Sim in the exit dialog ends the application, which shows as Motor.terminado.
        Assert.True(Motor.terminado);
    }

    [Fact]
    public void Ligacoes_abrem_os_enderecos() {
        Iniciar();
        Cmd("click PrivacyPolicy", "click Play", "wait 0.3", "click AjudaMusica");
        // Both links are checked through the log of opened addresses.
        Assert.Contains("[OpenURL] http://dorrenex.example/Beat.Me/PrivacyPolicy", log.ToString());
        Assert.Contains("[OpenURL] http://beatme-support.example/Beat.Me/Cant-Find-Music", log.ToString());
    }

    [Fact]
    public void Naves_com_as_cores_guardadas() {
        // Stored hue values set each ship's colour: 0.6666667 gives blue, 0.3333333 gives green,
        // and the base ship with no key stays red.
        Iniciar("float\tcorNaveOrion\t0.6666667\nfloat\tcorNaveRift\t0.3333333");
        Cor(Obj("ImgNaveOrion").GetComponent<Image>().color, 0, 0, 1);
        Cor(Obj("ImgNaveRift").GetComponent<Image>().color, 0, 1, 0);
        Cor(Obj("ImgNaveBase").GetComponent<Image>().color, 1, 0, 0);
    }

    [Fact]
    public void Play_abre_a_lista_carregada_antes() {
        Iniciar();
        // Waiting a second does not leave the menu; the list scene opens only after Play.
        Cmd("wait 1");
        Assert.Equal("Menu Inicial", Motor.cenaAtual);
        Cmd("click Play", "wait 0.3");
        Assert.Equal("Lista Musicas", Motor.cenaAtual);
    }
}
