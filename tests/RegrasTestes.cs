/*
 * Covers rules that cross scenes: the advert counter, medal thresholds, GameOver score and orb
 * bookkeeping, and cancelling settings. It also checks how tone bands place enemies in lanes, the
 * return of bullets and enemies to their pools, resolution by screen height, an empty music folder
 * and an unreadable file. Cancao here can take a waveform as a function of time t in seconds, so
 * each test sets the energy of each frequency band.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RegrasTestes : Jogo {

    [Fact]
    public void Anuncio_a_cada_setimo_carregamento() {
        Iniciar();
        List<int> verAds = new List<int>();
        for (int i = 0; i < 8; i++) {
            Cmd("click Play", "wait 0.3", "click Voltar", "wait 0.3");
            verAds.Add(PlayerPrefs.GetInt("VerAds"));
        }
        // Eight returns from the list give VerAds 1 on the first and the eighth, so an advert
        // falls due on every seventh load.
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 1 }, verAds);
    }

    [Fact]
    public void Medalha_pela_parte_do_maximo() {
        Cancao("Banda A - Alfa", 2, Silencio);
        Cancao("Outro - Meio", 1);
        Iniciar();
        Jogar();
        AtualizadorScore score = Pontuacao();
        score.pontuacaoMaxima = 200;
        // With a maximum of 200, a score above 85% (171) gives gold 3, 170 down to 101 give silver
        // 2, and 100, half the maximum, gives bronze 1.
        int[] medalhas = new[] { 171, 170, 101, 100 }.Select(p => { score.pontuacao = p; return score.CalculaMedalha(); }).ToArray();
        Assert.Equal(new[] { 3, 2, 2, 1 }, medalhas);
    }

    [Fact]
    public void Ouro_da_orbs_e_o_recorde_so_sobe() {
        // The first GameOver has a score of 900 over a previous 500 with gold: it shows the
        // new-high marker, adds 5 orbs so 2 becomes 7, and saves 900 as the previous score.
        Iniciar("string\tnomeMusicaEscolhida\tAlfa-Banda A\nint\tAlfa-Banda APontos\t900\nint\tAlfa-Banda AMedalha\t3\nint\tAlfa-Banda APontosAnterior\t500\nint\tNumeroTotalOrbs\t2");
        SceneManager.LoadScene("GameOver");
        Cmd("wait 1.5");
        Assert.True(Obj("Ouro") != null && Obj("NovoHigh") != null);
        Assert.Equal(("500", "5", 7, 900), (Texto("AnteriorTexto"), Texto("NumOrbs"), PlayerPrefs.GetInt("NumeroTotalOrbs"), PlayerPrefs.GetInt("Alfa-Banda APontosAnterior")));
        Assert.Contains("[GooglePlay] Cloud_SaveOrbs(5)", log.ToString());
        PlayerPrefs.SetInt("Alfa-Banda APontos", 100);
        PlayerPrefs.SetInt("Alfa-Banda AMedalha", 2);
        SceneManager.LoadScene("GameOver");
        Cmd("wait 1.5");
        Assert.True(Obj("Prata") != null && Obj("NovoHigh") == null);
        // With 100 points and silver, the previous 900 stays, 3 orbs bring the total to 10, and
        // the maximum medal stays 3.
        Assert.Equal(("900", "3", 10, 900, 3), (Texto("AnteriorTexto"), Texto("NumOrbs"), PlayerPrefs.GetInt("NumeroTotalOrbs"),
            PlayerPrefs.GetInt("Alfa-Banda APontosAnterior"), PlayerPrefs.GetInt("Alfa-Banda AMedalhaMaxima")));
        PlayerPrefs.SetInt("Alfa-Banda APontos", 1000);
        PlayerPrefs.SetInt("Alfa-Banda AMedalha", 1);
        SceneManager.LoadScene("GameOver");
        Cmd("wait 1.5");
        // A higher score with bronze raises the previous score to 1000, but the maximum medal
        // stays 3 because it only rises.
        Assert.Equal((1000, 3), (PlayerPrefs.GetInt("Alfa-Banda APontosAnterior"), PlayerPrefs.GetInt("Alfa-Banda AMedalhaMaxima")));
    }

    [Fact]
    public void Cancelar_definicoes_repoe_as_guardadas() {
        Iniciar("int\tBeatMeDificuldadeJogo\t2\nint\tPoderesEscudo\t1");
        // Cancelar discards the Normal choice and the toggle change; reopening shows the stored
        // Intenso and shield again.
        Cmd("click Definicoes", "click Normal", "toggle EscudoToggle", "click Cancelar");
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("BeatMeDificuldadeJogo"), PlayerPrefs.GetInt("PoderesEscudo")));
        Cmd("click Definicoes");
        Assert.Equal(1f, Obj("Intenso").GetComponent<Image>().color.r);
        Assert.True(Obj("EscudoToggle").GetComponent<Toggle>().isOn);
    }

    [Theory]
    [InlineData(new[] { 60.0 }, new[] { 800.0 }, "11112")]
    [InlineData(new[] { 200.0, 450.0, 900.0 }, new[] { 2000.0, 4000.0 }, "22223")]
    [InlineData(new[] { 2000.0, 4000.0, 8000.0 }, new[] { 60.0 }, "33331")]
    public void Faixa_cansada_passa_para_a_segunda_e_a_esquecida_e_forcada(double[] forte, double[] fraca, string troca) {
        // Strong frequencies share amplitude 0.6 and weak ones share 0.15, so one band dominates
        // and another is faint.
        Cancao("Banda A - Alfa", 7, t => forte.Sum(f => 0.6 / forte.Length * System.Math.Sin(2 * System.Math.PI * f * t))
            + fraca.Sum(f => 0.15 / fraca.Length * System.Math.Sin(2 * System.Math.PI * f * t)));
        Cancao("Outro - Meio", 1);
        Iniciar();
        Cmd("click Play", "wait 0.3", "click 0", "wait 0.3", "click Jogar");
        List<int> faixas = new List<int>();
        for (int f = 0; f < 360; f++) {
            // Enemies just spawned at y 6 are sorted by x: left of -1.23 is lane 1, right of 1.23
            // is lane 3, anything else lane 2.
            faixas.AddRange(Todos<MoveInimigo>().Where(m => m.transform.position.y == 6).Select(m => m.transform.position.x < -1.23f ? 1 : m.transform.position.x > 1.23f ? 3 : 2));
            Cmd("wait 0");
        }
        string sequencia = string.Concat(faixas);
        // For 11112, four enemies go to the 60 Hz lane and then one to the weak band's lane; five
        // in a row never occur, and the lane missing from troca still appears.
        Assert.Contains(troca, sequencia);
        Assert.DoesNotContain(troca.Substring(0, 4) + troca[0], sequencia);
        Assert.Contains("123".Except(troca).Single(), sequencia);
    }

    [Fact]
    public void Disparos_e_inimigos_voltam_aos_pools() {
        Cancao("Banda A - Alfa", 14, t => 0.6 * System.Math.Sin(2 * System.Math.PI * 60 * t));
        Cancao("Outro - Meio", 1);
        Iniciar();
        Jogar();
        int bass = 0;
        Perseguir(7, () => {
            // Bass bullets have idBala 1 and are counted at y -4; more than 25 sightings are
            // needed, and no bullet may reach y 5.8.
            bass += Todos<MoveBala>().Count(b => b.idBala == 1 && b.transform.position.y == -4f);
            Assert.All(Todos<MoveBala>(), b => Assert.True(b.transform.position.y < 5.8f));
            return false;
        });
        Assert.True(bass > 25, "bass " + bass);
        Perseguir(4, () => Todos<MoveInimigo>().Any(m => !m.GetComponent<Collider2D>().enabled));
        MoveInimigo morto = Todos<MoveInimigo>().First(m => !m.GetComponent<Collider2D>().enabled);
        Cmd("wait 0.7");
        // A killed enemy, seen with its collider disabled, sits at x 10 after 0.7 s, and after the
        // mouse move and 4 s it is inactive.
        Assert.Equal(10f, morto.transform.position.x);
        Cmd("mouse 0 100", "wait 4");
        Assert.False(morto.gameObject.activeSelf);
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Theory]
    [InlineData(1791, 1008, 1792)]
    [InlineData(1790, 936, 1664)]
    [InlineData(630, 288, 512)]
    public void Resolucao_pela_altura_do_ecra(int altura, int largura, int resolucao) {
        Iniciar();
        Screen.SetResolution(500, altura, true);
        SceneManager.LoadScene("Menu Inicial");
        Cmd("wait 0");
        Assert.Equal((largura, resolucao), (Screen.width, Screen.height));
    }

    [Fact]
    public void Pasta_de_musicas_vazia() {
        Iniciar();
        Cmd("click Play", "wait 0.3");
        Assert.Equal("No music found :(", Texto("SemMusica"));
        Assert.NotNull(Obj("AjudaMusica"));
        Assert.Equal(0, Obj("Lista").transform.childCount);
    }

    [Fact]
    public void Musica_que_nao_se_le_nunca_comeca() {
        // A text file with a .wav name is listed as 0:00; when chosen it logs a read error and
        // leads straight to GameOver.
        File.WriteAllText(Path.Combine(musicas, "Mau - Estragada.wav"), "isto nao e som");
        Cancao("Outro - Meio", 1);
        Iniciar();
        Cmd("click Play", "wait 0.3");
        Assert.Equal(new[] { "Estragada", "Mau", "0:00" }, Obj("0").GetComponentsInChildren<Text>().Select(t => t.text));
        Cmd("click 0", "wait 0.3", "click Jogar", "wait 1");
        Assert.Contains("[Audio] cannot read", log.ToString());
        Assert.Equal("GameOver", Motor.cenaAtual);
    }
}
