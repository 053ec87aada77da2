// Replacement for the music-list plugin (its Java library can't be had): it lists the songs of
// the phone's music library, here the folder the host is given, of `Artist - Title.wav` files.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace com.dorrenex.autor.listarmusicaslib {

    public class ObterMusicas {
        /// <summary>
        /// The music library's folder.
        /// </summary>
        public static string pastaMusicas;

        private List<Musica> musicas = new List<Musica>();

        public ObterMusicas(object atividade) {
        }

        public int obterListaMusicas() {
            if (Directory.Exists(pastaMusicas)) {
                musicas = Directory.GetFiles(pastaMusicas, "*.wav").OrderBy(f => f).Select(f => new Musica(f)).ToList();
            }
            return musicas.Count;
        }

        public Musica getMusicaObjByIndex(int i) {
            return musicas[i];
        }
    }

    public class Musica {
        private string titulo, artista, caminho;
        private long duracao;

        public Musica(string ficheiro) {
            caminho = Path.GetFullPath(ficheiro);
            string[] partes = Path.GetFileNameWithoutExtension(ficheiro).Split(new[] { " - " }, 2, System.StringSplitOptions.None);
            artista = partes.Length == 2 ? partes[0] : "<unknown>";
            titulo = partes.Last();
            try {
                var wav = UnityEngine.AudioClip.LerWav(caminho, false);
                duracao = (long)wav.tamanho * 1000 / (2L * wav.canais * wav.frequencia);
            }
            catch (System.Exception) {
                duracao = 0;
            }
        }

        public string getTitulo() {
            return titulo;
        }

        public string getNomeArtista() {
            return artista;
        }

        public string getCaminhoFicheiro() {
            return caminho;
        }

        public long getDuracao() {
            return duracao;
        }
    }
}
