/// <summary>
/// Immutable record of one song's title, artist, file path and duration in milliseconds.
/// ComparaMusicaInfo orders two records by title using string.CompareTo and can be passed to
/// List.Sort.
/// </summary>
public class MusicaInfo {

    private string titulo;
    private string artista;
    private string caminhoFicheiro;
    private long duracao;  //miliSegundos

    public MusicaInfo(string titulo, string artista, string caminho, long duracao) {
        this.titulo = titulo;
        this.artista = artista;
        this.caminhoFicheiro = caminho;
        this.duracao = duracao;
    }

    public string getTitulo() {
        return titulo;
    }

    public string getArtista() {
        return artista;
    }

    public string getCaminhoFicheiro() {
        return caminhoFicheiro;
    }

    public long getDuracao() {
        return duracao;
    }


    public static int ComparaMusicaInfo(MusicaInfo x, MusicaInfo y) {
        return x.titulo.CompareTo(y.titulo);
    }

}
