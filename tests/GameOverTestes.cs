using System.IO;
using UnityEngine;
using Xunit;

public class GameOverTestes : Jogo {

    private void Ronda() {
        // The list sorts by title, so Jogar() with index 0 plays "Alfa". Preference keys use
        // "Title-Artist", here "Alfa-Banda A".
        Cancao("Banda A - Alfa", 1);
        Cancao("Outro - Meio", 1);
        Jogar();
        // A 1 s song has ended by now, which moves the game to GameOver.
        Cmd("wait 1");
        Assert.Equal("GameOver", Motor.cenaAtual);
    }

    [Fact]
    public void Resultados_com_novo_recorde_medalha_e_musica() {
        Iniciar();
        Ronda();
        Assert.True(Obj("MusicaFim").GetComponent<AudioSource>().isPlaying);
        Cmd("wait 1");
        int pontos = PlayerPrefs.GetInt("Alfa-Banda APontos");
        Assert.Equal(pontos + "", Texto("Pontos"));
        // With no stored score, this round's score becomes the previous best.
        Assert.Equal(pontos, PlayerPrefs.GetInt("Alfa-Banda APontosAnterior"));
        Assert.NotNull(Obj("NovoHigh"));
        Assert.Null(Obj("Anterior"));
        Assert.NotNull(Obj("Bronze"));
        Assert.Null(Obj("Orbs"));
        Assert.Contains("[GooglePlay] Cloud_SaveMusicaInfo(Alfa-Banda A, " + pontos + ", 1)", log.ToString());
    }

    [Fact]
    public void Avaliacao_pedida_depois_das_vezes_jogadas() {
        Iniciar("int\tVezesJogadas\t2");
        Ronda();
        Assert.Null(Obj("MenuRating(Clone)"));
        // Starting from 2 plays, the first round shows no rating menu. The next one shows it and
        // resets the counter to 0.
        Cmd("click Voltar", "wait 0.3", "click 0", "wait 0.3", "click Jogar", "wait 1.5");
        Assert.Equal(0, PlayerPrefs.GetInt("VezesJogadas"));
        Cmd("click Avaliar");
        Assert.Contains("[OpenURL] market://details?id=com.dorrenex.Beat.me", log.ToString());
    }

    [Fact]
    public void Partilhar_captura_o_ecra_e_partilha_o_texto() {
        Iniciar();
        Ronda();
        Cmd("click Partilhar");
        Assert.Contains("[Partilhar] action=android.intent.action.SEND type=image/* SUBJECT=Can you beat my score on the song Alfa-Banda A ?", log.ToString());
        // The first Partilhar shares the text without an image. Only the second press attaches the
        // screenshot.
        Assert.DoesNotContain("STREAM=", log.ToString());
        Cmd("click Partilhar");
        Assert.Contains("STREAM=file://" + Path.Combine(dados, "ScoreScreenshot.png"), log.ToString());
    }

    [Fact]
    public void Sair_pela_tecla_por_voltar_e_pelo_ecra_de_loading() {
        Iniciar();
        Ronda();
        Cmd("key escape", "wait 0.3");
        Assert.Equal("Lista Musicas", Motor.cenaAtual);
        Cmd("click 0", "wait 0.3", "click Jogar", "wait 1.5", "click Voltar", "wait 0.3");
        Assert.Equal("Lista Musicas", Motor.cenaAtual);
        Cmd("click 0", "wait 0.3", "click Jogar", "wait 1.5", "click Menu");
        Assert.NotNull(Obj("EcraLoading"));
        // The loading screen shows at once with loadScene still false, and Menu Inicial follows
        // within 0.1 s.
        Assert.False(Obj("Menu").GetComponent<LoadingScene>().loadScene);
        Cmd("wait 0.1");
        Assert.Equal("Menu Inicial", Motor.cenaAtual);
    }
}
