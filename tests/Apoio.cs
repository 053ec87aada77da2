using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Cada teste arranca o host com uma pasta de músicas e uma de dados suas, e lê o log.
/// </summary>
public abstract class Jogo : IDisposable {

    /// <summary>
    /// Every test gets fresh song and data folders, and Dispose deletes them recursively, so no
    /// PlayerPrefs or songs leak between tests.
    /// </summary>
    protected readonly string musicas = Directory.CreateTempSubdirectory("musicas").FullName;
    protected readonly string dados = Directory.CreateTempSubdirectory("dados").FullName;
    protected readonly StringWriter log = new StringWriter();
    private readonly TextWriter saida = Console.Out;

    protected Jogo() {
        // Console.SetOut is process-wide, which is why test parallelization is disabled; saida is
        // restored in Dispose.
        Console.SetOut(log);
    }

    public void Dispose() {
        Console.SetOut(saida);
        Directory.Delete(musicas, true);
        Directory.Delete(dados, true);
    }

    /// <summary>
    /// Uma música WAV de 16 bits: por omissão cinco tons com batida, forte em várias bandas.
    /// </summary>
    protected string Cancao(string nome, float segundos, Func<double, double> onda = null) {
        const int taxa = 22050;
        // Five sines at 60 to 6000 Hz, each swelling between 0 and 1, times 0.18, so the sum stays
        // within ±0.9. The envelope repeats every 0.5 s and falls from 1.0 toward 0.4, giving the
        // beat.
        onda = onda ?? (t => Enumerable.Range(0, 5).Sum(k => Math.Sin(2 * Math.PI * new[] { 60, 200, 800, 2500, 6000 }[k] * t)
            * (0.5 + 0.5 * Math.Sin(2 * Math.PI * (0.5 + k * 0.3) * t)) * 0.18) * (0.4 + 0.6 * Math.Exp(-(t * 2 % 1) * 6)));
        int n = (int)(segundos * taxa);
        string caminho = Path.Combine(musicas, nome + ".wav");
        using (BinaryWriter w = new BinaryWriter(File.Create(caminho))) {
            // 16-bit mono uses 2 bytes per sample, so 1 s gives 22050 samples and 44100 data
            // bytes, and a RIFF size of 36 + 44100.
            w.Write("RIFF".ToCharArray()); w.Write(36 + n * 2); w.Write("WAVEfmt ".ToCharArray());
            // The fmt chunk holds 16 bytes: PCM, 1 channel, byte rate taxa*2, block align 2, 16
            // bits.
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(taxa); w.Write(taxa * 2); w.Write((short)2); w.Write((short)16);
            w.Write("data".ToCharArray()); w.Write(n * 2);
            for (int i = 0; i < n; i++) w.Write((short)(Math.Clamp(onda((double)i / taxa), -1, 1) * 32000));
        }
        return caminho;
    }

    protected static double Silencio(double t) {
        return 0;
    }

    protected void Iniciar(string prefs = "") {
        // PlayerPrefs are seeded as tab-separated "type, key, value" lines before the host starts.
        // The default writes an empty file.
        File.WriteAllText(Path.Combine(dados, "PlayerPrefs.txt"), prefs);
        Anfitriao.Iniciar(musicas, dados);
    }

    protected static void Cmd(params string[] comandos) {
        foreach (string c in comandos) Anfitriao.Executar(c);
    }

    protected void Jogar(int musica = 0) {
        Cmd("click Play", "wait 0.3", "click " + musica, "wait 0.3", "click Jogar", "wait 0.5");
        Assert.Equal("Jogo", Motor.cenaAtual);
    }

    /// <summary>
    /// O dedo leva a nave para debaixo do inimigo mais baixo, durante o tempo dado ou até parar.
    /// </summary>
    protected static void Perseguir(float segundos, Func<bool> parar = null) {
        // Runs at 60 frames per simulated second, and stops early when the scene leaves Jogo or
        // parar returns true.
        for (int f = 0; f < segundos * 60 && Motor.cenaAtual == "Jogo" && !(parar?.Invoke() ?? false); f++) {
            MoveInimigo alvo = Todos<MoveInimigo>().Where(m => m.GetComponent<SpriteRenderer>().enabled && m.transform.position.y < 5 && m.transform.position.y > -3.5f)
                .OrderBy(m => m.transform.position.y).FirstOrDefault();
            // Inverse of the ship mapping, assuming a half width of orthographicSize*0.5625, which
            // is 2.8125 at size 5. For example, x = 0 maps to pixel 540.
            if (alvo != null) Input.mousePosition = new Vector3((alvo.transform.position.x / (Camera.main.orthographicSize * 0.5625f) + 1) / 2 * 1080, 100, 0);
            Cmd("wait 0");
        }
    }

    protected static GameObject Obj(string nome) {
        return GameObject.Find(nome);
    }

    protected static string Texto(string nome) {
        return Obj(nome).GetComponent<Text>().text;
    }

    protected static T[] Todos<T>() {
        return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
    }

    protected static AtualizadorScore Pontuacao() {
        return Obj("Pontuacao").GetComponent<AtualizadorScore>();
    }

    protected static void Cor(Color c, float r, float g, float b) {
        // Rounding to two decimals lets hues such as 0.6666667 compare equal to exact channel
        // values.
        Assert.Equal((r, g, b), ((float)Math.Round(c.r, 2), (float)Math.Round(c.g, 2), (float)Math.Round(c.b, 2)));
    }
}
