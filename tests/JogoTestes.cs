using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JogoTestes : Jogo {

    [Fact]
    public void Musica_escolhida_toca_e_vira_bandas() {
        Cancao("Banda A - Alfa", 3);
        Cancao("Outro - Meio", 3);
        Iniciar();
        // Index 1 is "Meio", the second title alphabetically.
        Jogar(1);
        AudioSource fonte = Obj("AudioEngine").GetComponent<AudioSource>();
        Assert.True(fonte.isPlaying && EstadoJogo.instance.cenaCarregada);
        Assert.Equal("Outro - Meio", fonte.clip.name);
        Assert.Contains(AudioEngine.audioBand, b => b > 0.5f);
        Assert.InRange(AudioEngine.instance.GetAmplitudeMedia(), 0.05f, 1f);
    }

    [Fact]
    public void Nave_escolhida_na_sua_cor_segue_o_dedo() {
        Cancao("Banda A - Alfa", 3, Silencio);
        Cancao("Outro - Meio", 1);
        // The ship colour is a hue: 0.6666667 gives blue (0, 0, 1).
        Iniciar("string\tNaveSelecionada\tNaveOrion\nfloat\tcorNaveOrion\t0.6666667");
        Jogar();
        GameObject nave = Obj("NaveOrion");
        Assert.Null(Obj("NaveBase"));
        Cor(nave.GetComponent<SpriteRenderer>().color, 0, 0, 1);
        Cmd("mouse 1080 100");
        // Pixel 702 maps to (702/1080·2 − 1)·2.8125 = 0.844. Pixels 0 and 1080 would reach ±2.8125
        // but clamp to ±2.4125.
        Assert.Equal(2.4125f, nave.transform.position.x, 3);
        Cmd("mouse 0 100");
        Assert.Equal(-2.4125f, nave.transform.position.x, 3);
        Cmd("mouse 702 100");
        Assert.Equal(0.844f, nave.transform.position.x, 3);
    }

    [Fact]
    public void Quatro_armas_disparam_com_as_suas_bandas_e_tempos() {
        Cancao("Banda A - Alfa", 4);
        Cancao("Outro - Meio", 1);
        Iniciar();
        Jogar();
        Dictionary<int, List<(int frame, float dano)>> disparos = new Dictionary<int, List<(int, float)>>();
        for (int f = 0; f < 180; f++) {
            Cmd("wait 0");
            // Only bullets at their spawn height of -4 are counted, so each shot is recorded once,
            // on its first frame.
            foreach (MoveBala b in Todos<MoveBala>().Where(b => b.transform.position.y == -4f)) {
                if (!disparos.ContainsKey(b.idBala)) disparos[b.idBala] = new List<(int, float)>();
                disparos[b.idBala].Add((f, b.danoBala));
            }
        }
        Assert.Equal(new[] { 1, 2, 3, 4 }, disparos.Keys.OrderBy(k => k));
        List<int> bass = disparos[1].Select(d => d.frame).ToList();
        // Skip(1).Zip pairs each bass shot with the one before it. Every gap must exceed
        // BALA_SEM_DISPARAR_INC_BALA1 frames.
        Assert.All(bass.Skip(1).Zip(bass), p => Assert.True(p.First - p.Second > Constantes.BALA_SEM_DISPARAR_INC_BALA1));
        Assert.Equal(new[] { Constantes.DANO_BALA_1, Constantes.DANO_BALA_2 }, disparos[1].Select(d => d.dano).Distinct().OrderBy(d => d));
        // Weapon 2 always fires two bullets on the same frame.
        Assert.All(disparos[2].GroupBy(d => d.frame), par => Assert.Equal(2, par.Count()));
    }

    [Fact]
    public void Inimigos_caem_mudam_de_cor_e_morrem_por_50_pontos() {
        Cancao("Banda A - Alfa", 10);
        Cancao("Outro - Meio", 1);
        Iniciar();
        Jogar();
        bool atingido = false;
        float velocidade = 0;
        Dictionary<MoveInimigo, float> antes = new Dictionary<MoveInimigo, float>();
        Perseguir(9, () => {
            foreach (MoveInimigo m in Todos<MoveInimigo>().Where(m => m.GetComponent<SpriteRenderer>().enabled)) {
                // Any blue component on a visible enemy counts as the hit colour change.
                atingido |= m.GetComponent<SpriteRenderer>().color.b > 0;
                // Records the largest fall per frame seen for any enemy.
                if (antes.TryGetValue(m, out float y)) velocidade = Math.Max(velocidade, y - m.transform.position.y);
                antes[m] = m.transform.position.y;
            }
            return EstadoJogo.instance.navesDestruidas >= 3;
        });
        Assert.True(atingido);
        Assert.True(velocidade > Constantes.VELOCIDADE_INIMIGO_MIN + 0.001f);
        Assert.Equal(3, EstadoJogo.instance.navesDestruidas);
        // 3 kills at 50 points give 150, minus 450 for each of 0, 1 or 2 crashes.
        Assert.Contains(Pontuacao().pontuacao, new[] { 150, 150 - 450, 150 - 900 });
    }

    [Fact]
    public void Choque_tira_450_pontos_e_carga_do_escudo_fundo_vermelho_e_camara_treme() {
        Cancao("Banda A - Alfa", 9, Silencio);
        Cancao("Outro - Meio", 1);
        Iniciar("int\tPoderesEscudo\t1");
        Jogar();
        Cor(Obj("Fundo").GetComponent<SpriteRenderer>().color, 0, 0, 0);
        Perseguir(8, () => Pontuacao().pontuacao < 0);
        Assert.Equal(-450, Pontuacao().pontuacao);
        Assert.Equal(0, Obj("Escudo").GetComponent<Image>().fillAmount);
        // Two frames let the red flash and camera shake show.
        Cmd("wait 0", "wait 0");
        Color fundo = Obj("Fundo").GetComponent<SpriteRenderer>().color;
        Assert.True(fundo.r > 0.5f && fundo.g == 0 && fundo.b == 0);
        Assert.NotEqual(0f, Camera.main.transform.position.x);
        Cmd("wait 1");
        // After a second the displayed counter has caught up with the -450.
        Assert.Equal("-450", Texto("Pontuacao"));
    }

    [Fact]
    public void Contador_chega_a_pontuacao_e_o_maximo_cresce_com_os_disparos() {
        Cancao("Banda A - Alfa", 8);
        Cancao("Outro - Meio", 1);
        Iniciar();
        Jogar();
        int maximo = Pontuacao().pontuacaoMaxima;
        Perseguir(7, () => Pontuacao().pontuacao > 0);
        Assert.True(Pontuacao().pontuacaoMaxima > maximo && maximo > 0);
        // The displayed counter lags the real score and matches it within 0.3 s.
        Assert.NotEqual(Pontuacao().pontuacao + "", Texto("Pontuacao"));
        Cmd("wait 0.3");
        Assert.Equal(Pontuacao().pontuacao + "", Texto("Pontuacao"));
    }

    [Fact]
    public void Fundo_barras_e_zoom_seguem_a_musica() {
        Cancao("Banda A - Alfa", 4);
        Cancao("Outro - Meio", 1);
        Iniciar();
        Jogar();
        float barra = 0, zoom = 5, cor = 0;
        for (int f = 0; f < 120; f++) {
            Cmd("wait 0");
            barra = Math.Max(barra, Enumerable.Range(0, 8).Max(i => Obj("Barra" + i).transform.localScale.y));
            zoom = Math.Min(zoom, Camera.main.orthographicSize);
            Color c = Obj("Fundo").GetComponent<SpriteRenderer>().color;
            cor = Math.Max(cor, c.r + c.g + c.b);
        }
        Assert.True(barra > 2 && zoom < 5 && cor > 0.3f);
        Assert.Equal(0.6f, Obj("Fundo").GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void Escudo_carrega_em_30_segundos_e_protege_15() {
        Cancao("Banda A - Alfa", 50, Silencio);
        Cancao("Outro - Meio", 1);
        Iniciar("int\tPoderesEscudo\t1");
        Jogar();
        // A click at 28.5 s does nothing, because the shield is charged only at 30 s (28.5 + 1.5).
        Cmd("mouse 1080 100", "wait 28.5", "click Escudo");
        Assert.Null(Obj("PoderEscudo"));
        Cmd("wait 1.5");
        Assert.Equal(1, Obj("Escudo").GetComponent<Image>().fillAmount);
        // The shield is still up 14.5 s after the click and gone by 15.5 s. While it is up, the
        // ship's collider is off.
        Cmd("click Escudo", "wait 14.5");
        Assert.NotNull(Obj("PoderEscudo"));
        Assert.False(EstadoJogo.instance.naveEscolhida.GetComponent<EdgeCollider2D>().enabled);
        Cmd("wait 1");
        Assert.Null(Obj("PoderEscudo"));
        Assert.True(EstadoJogo.instance.naveEscolhida.GetComponent<EdgeCollider2D>().enabled);
    }

    [Fact]
    public void Dano_duplo_carrega_com_abates_e_dobra_o_dano_15_segundos() {
        Cancao("Banda A - Alfa", 110);
        Cancao("Outro - Meio", 1);
        Iniciar("int\tPoderesDanoDuplo\t1");
        Jogar();
        Image botao = Obj("DanoDuplo").GetComponent<Image>();
        Perseguir(100, () => botao.fillAmount >= 1);
        // With this song and chase, the double-damage bar fills after 67 or 68 kills.
        Assert.InRange(EstadoJogo.instance.navesDestruidas, 67, 68);
        Cmd("click DanoDuplo");
        Assert.True(EstadoJogo.instance.isPoderDanoDuploAtivo);
        Cmd("wait 1");
        MoveBala bala = Todos<MoveBala>().First();
        // Any weapon's damage is doubled while the power is active.
        Assert.Contains(bala.danoBala, new[] { 2 * Constantes.DANO_BALA_1, 2 * Constantes.DANO_BALA_2, 2 * Constantes.DANO_BALA_3, 2 * Constantes.DANO_BALA_4,
            2 * Constantes.DANO_BALA_5, 2 * Constantes.DANO_BALA_6, 2 * Constantes.DANO_BALA_7, 2 * Constantes.DANO_BALA_8 });
        Cor(bala.GetComponent<SpriteRenderer>().color, 1, 0, 0);
        // 15.5 s after the click the power has ended and the bar has emptied.
        Cmd("wait 14.5");
        Assert.False(EstadoJogo.instance.isPoderDanoDuploAtivo);
        Assert.Equal(0, botao.fillAmount);
    }

    [Fact]
    public void Pausa_para_o_jogo_e_a_musica_e_retoma() {
        Cancao("Banda A - Alfa", 4);
        Cancao("Outro - Meio", 1);
        Iniciar();
        Jogar();
        AudioSource fonte = Obj("AudioEngine").GetComponent<AudioSource>();
        Cmd("click Pausa");
        // While paused, the audio time must stay frozen through the 5 s wait.
        float tempo = fonte.time;
        Cmd("wait 5");
        Assert.True(EstadoJogo.instance.jogoPausado && !fonte.isPlaying && tempo == fonte.time);
        Assert.False(Obj("Pausa").GetComponent<Button>().interactable);
        Cmd("click Retomar", "wait 0.3");
        Assert.True(!EstadoJogo.instance.jogoPausado && fonte.isPlaying && fonte.time > tempo);
        Assert.True(Obj("Pausa").GetComponent<Button>().interactable);
        Cmd("key escape", "wait 0.3");
        Assert.True(EstadoJogo.instance.jogoPausado && Obj("MenuPausa") != null);
        Cmd("key escape", "wait 0.3");
        Assert.False(EstadoJogo.instance.jogoPausado);
        Cmd("click Pausa", "click Sair", "wait 0.3");
        Assert.Equal("Lista Musicas", Motor.cenaAtual);
    }

    [Fact]
    public void Dificuldade_escolhe_as_constantes() {
        Cancao("Banda A - Alfa", 1);
        Cancao("Outro - Meio", 1);
        Iniciar("int\tBeatMeDificuldadeJogo\t2");
        Jogar();
        Assert.Equal((0.04f, 0.9f, 0.65f, 0.16f, 0.17f, 15, 0.05f), (Constantes.VELOCIDADE_INIMIGO_MIN, Constantes.TEMPO_SPAWN_LENTO, Constantes.LIMITE_MAXIMO_SCALE_INIMIGO,
            Constantes.DANO_BALA_1, Constantes.VELOCIDADE_BALAS, Constantes.BALA_SEM_DISPARAR_INC_BALA1, Constantes.VIDA_MINIMA_INIMIGO));
        // The changed difficulty only applies when Jogo is loaded again.
        PlayerPrefs.SetInt("BeatMeDificuldadeJogo", 1);
        Cmd("wait 1", "click Voltar", "wait 0.3", "click 0", "wait 0.3", "click Jogar", "wait 0.5");
        Assert.Equal((0.03f, 1.2f, 0.8f, 0.2f, 0.2f, 12, 0.1f), (Constantes.VELOCIDADE_INIMIGO_MIN, Constantes.TEMPO_SPAWN_LENTO, Constantes.LIMITE_MAXIMO_SCALE_INIMIGO,
            Constantes.DANO_BALA_1, Constantes.VELOCIDADE_BALAS, Constantes.BALA_SEM_DISPARAR_INC_BALA1, Constantes.VIDA_MINIMA_INIMIGO));
    }

    [Fact]
    public void Fim_da_musica_guarda_pontos_e_medalha_e_avisa_o_servico() {
        Cancao("Banda A - Alfa", 3);
        Cancao("Outro - Meio", 1);
        Iniciar("int\tAlfa-Banda AMedalhaMaxima\t1\nint\tAlfa-Banda APontosAnterior\t5000");
        Jogar();
        Perseguir(2.2f);
        AtualizadorScore score = Pontuacao();
        // The test expects MedalhaMaxima to be overwritten with this round's medal, replacing the
        // stored 1.
        score.adicionarPontos(1000);
        int pontos = score.pontuacao, medalha = score.CalculaMedalha(), abates = EstadoJogo.instance.navesDestruidas;
        Cmd("wait 1");
        Assert.Equal("GameOver", Motor.cenaAtual);
        Assert.Equal((pontos, medalha, medalha), (PlayerPrefs.GetInt("Alfa-Banda APontos"), PlayerPrefs.GetInt("Alfa-Banda AMedalha"), PlayerPrefs.GetInt("Alfa-Banda AMedalhaMaxima")));
        Assert.Contains("[GooglePlay] Unlock_Firestarter(" + abates + ")", log.ToString());
        Assert.Contains("[GooglePlay] Atualiza_Leaderboard_Score_Per_Minute(" + pontos + ")", log.ToString());
    }
}
