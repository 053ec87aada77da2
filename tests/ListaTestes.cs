/*
 * Drives the song-list scene through the shared test base. Each test writes songs with Cancao and
 * starts the game with optional saved preferences, given as type, key and value lines. It then
 * sends text commands through Cmd and inspects scene objects, PlayerPrefs and the captured log.
 * The tests cover sorting and medal display, search filtering, button scaling on long lists, the
 * chosen-song panel, random picks, both ways back to the menu and the advert shown during loading.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ListaTestes : Jogo {

    /// <summary>
    /// Collects the texts under the list button named by the index, in child order; the checks
    /// below read them as title, artist, then duration.
    /// </summary>
    private static string[] Botao(int i) {
        return Obj("" + i).GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
    }

    [Fact]
    public void Musicas_do_telefone_por_titulo_com_medalha() {
        Cancao("Banda B - Zeta", 2);
        Cancao("Banda A - Alfa", 65);
        Cancao("Outro - Meio", 1);
        // The medal key is the title, a hyphen and the artist, with the MedalhaMaxima suffix;
        // value 3 is expected to show the gold sprite, while a song with no key keeps its medal
        // image fully transparent.
        Iniciar("int\tAlfa-Banda AMedalhaMaxima\t3");
        Cmd("click Play", "wait 0.3");
        // The second Cancao argument is the length in seconds, so 65 shows as 1:05; buttons are
        // sorted by title, not by file name.
        Assert.Equal(new[] { "Alfa", "Banda A", "1:05" }, Botao(0));
        Assert.Equal(new[] { "Meio", "Outro", "0:01" }, Botao(1));
        Assert.Equal("Zeta", Botao(2)[0]);
        Assert.Equal("MedalhaOuro", Obj("0").GetComponentInChildren<SelecionaImgMedalhaLista>().GetComponent<Image>().sprite.name);
        Assert.Equal(0, Obj("1").GetComponentInChildren<SelecionaImgMedalhaLista>().GetComponent<Image>().color.a);
        Assert.Null(Obj("AjudaMusica"));
    }

    [Fact]
    public void Pesquisa_por_parte_do_titulo_ou_artista() {
        Cancao("Banda B - Zeta", 1);
        Cancao("Banda A - Alfa", 1);
        Cancao("Outro - Meio", 1);
        Iniciar();
        // Search ignores case, so bANDa matches both Banda artists and leaves two buttons.
        Cmd("click Play", "wait 0.3", "search bANDa");
        Assert.Equal(2, Obj("Lista").transform.childCount);
        Cmd("search eta");
        // Filtered buttons keep their original index names, so Zeta is still named 2 when it is
        // the only child.
        Assert.Equal("Zeta", Botao(2)[0]);
        Assert.Equal(1, Obj("Lista").transform.childCount);
        Cmd("search nada");
        Assert.Equal(0, Obj("Lista").transform.childCount);
        Assert.Equal("No music found :(", Texto("SemMusica"));
        // An empty search restores all three songs and clears the not-found text.
        Cmd("search");
        Assert.Equal(3, Obj("Lista").transform.childCount);
        Assert.Equal("", Texto("SemMusica"));
    }

    [Fact]
    public void Lista_longa_mostra_so_os_botoes_perto_do_scroll() {
        for (int i = 0; i < 45; i++) Cancao("Artista - T" + i.ToString("00"), 0.05f);
        Iniciar();
        Cmd("click Play", "wait 0.3");
        // Only buttons near the scroll position get scale 1 and the rest are collapsed to 0; at
        // the start button 44 shows and button 0 does not, scroll 1 brings button 0 back and
        // scroll 0 hides button 20 again.
        Assert.Equal((0f, 1f), (Obj("0").transform.localScale.x, Obj("44").transform.localScale.x));
        Cmd("scroll 1");
        Assert.Equal(1f, Obj("0").transform.localScale.x);
        Cmd("scroll 0");
        Assert.Equal((0f, 1f), (Obj("20").transform.localScale.x, Obj("44").transform.localScale.x));
    }

    [Fact]
    public void Musica_escolhida_mostra_o_recorde_e_vai_jogar() {
        Cancao("Banda A - Alfa", 3);
        string meio = Cancao("Outro - Meio", 1);
        // A saved silver medal (2) and a previous score of 300 fill the panel; the second song has
        // no keys, so it shows 0 points and the no-medal image.
        Iniciar("int\tAlfa-Banda AMedalhaMaxima\t2\nint\tAlfa-Banda APontosAnterior\t300");
        Cmd("click Play", "wait 0.3", "click 0", "wait 0.3");
        Assert.Equal(new[] { "Alfa", "Banda A", "0:03", "300" }, new[] { "NomeMusica", "NomeArtista", "Duracao", "Pontos" }.Select(Texto));
        Assert.NotNull(Obj("Prata"));
        Cmd("click Retornar", "wait 0.3");
        Assert.Null(Obj("MusicaSelecionada"));
        Cmd("click 1", "wait 0.3");
        Assert.Equal("0", Texto("Pontos"));
        Assert.Null(Obj("Prata"));
        Assert.NotNull(Obj("SemMedalha"));
        // Jogar removes the menu music object and stores the file path and the title-artist name
        // in PlayerPrefs before the Loading scene opens.
        Cmd("click Jogar", "wait 0.2");
        Assert.Null(Obj("Musica"));
        Assert.Equal(meio, PlayerPrefs.GetString("musicaEscolhida"));
        Assert.Equal("Meio-Outro", PlayerPrefs.GetString("nomeMusicaEscolhida"));
        Assert.Contains("[Cena] Loading - Jogo", log.ToString());
    }

    [Fact]
    public void Musica_aleatoria_na_lista_e_no_fim_do_jogo() {
        Cancao("Banda A - Alfa", 1);
        Cancao("Outro - Meio", 1);
        Iniciar();
        // Random with an empty filtered list opens no panel.
        Cmd("click Play", "wait 0.3", "search nada", "click Aleatoria", "wait 0.3");
        Assert.Null(Obj("MusicaSelecionada"));
        Cmd("search", "click Aleatoria", "wait 0.3");
        Assert.Contains(Texto("NomeMusica"), new[] { "Alfa", "Meio" });
        Cmd("click Jogar", "wait 2");
        Assert.Equal("GameOver", Motor.cenaAtual);
        // After the game ends the stored choice is set to an empty string, and Random on the
        // GameOver screen still starts Jogo with a file from the music folder.
        PlayerPrefs.SetString("musicaEscolhida", "");
        Cmd("click Aleatoria", "wait 0.3");
        Assert.Equal("Jogo", Motor.cenaAtual);
        Assert.StartsWith(musicas, PlayerPrefs.GetString("musicaEscolhida"));
    }

    [Fact]
    public void Voltar_ao_menu_pelo_botao_ou_pela_tecla() {
        Cancao("Banda A - Alfa", 1);
        Cancao("Outro - Meio", 1);
        Iniciar();
        Cmd("click Play", "wait 0.3", "click Voltar", "wait 0.3");
        Assert.Equal("Menu Inicial", Motor.cenaAtual);
        // Returning from the list is expected to leave VerAds at 1 and the counter at 6.
        Assert.Equal((1, 6), (PlayerPrefs.GetInt("VerAds"), PlayerPrefs.GetInt("VerAdsContador")));
        Cmd("click Play", "wait 0.3", "key escape", "wait 0.3");
        Assert.Equal("Menu Inicial", Motor.cenaAtual);
    }

    [Fact]
    public void Loading_mostra_o_anuncio_pedido_e_abre_o_jogo() {
        Cancao("Banda A - Alfa", 2);
        Cancao("Outro - Meio", 1);
        Iniciar();
        Jogar();
        string texto = log.ToString();
        int anuncio = texto.IndexOf("[Ads] interstitial mostrado");
        // The interstitial must be logged between the Loading and Jogo scene entries, and a new
        // one is requested after it, leaving the request flag at 0.
        Assert.InRange(anuncio, texto.IndexOf("[Cena] Loading - Jogo"), texto.IndexOf("[Cena] Jogo"));
        Assert.Contains("[Ads] interstitial pedido", texto.Substring(anuncio));
        Assert.Equal(0, PlayerPrefs.GetInt("PedirNovoInterstitialAD"));
    }
}
