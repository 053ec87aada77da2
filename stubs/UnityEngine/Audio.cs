// Stand-in for the Unity engine's audio (not the engine itself): PCM WAV clips played in game
// time, and their spectrum through MathNet.Numerics' FFT.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;
using MathNet.Numerics.IntegralTransforms;

namespace UnityEngine {

    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }

    public enum FFTWindow { Blackman }

    public class AudioClip : Object {
        public AudioDataLoadState loadState;
        internal float[] amostras;
        internal int frequencia;

        public float length { get { return amostras == null ? 0 : (float)amostras.Length / frequencia; } }

        /// <summary>
        /// Reads a 16-bit PCM WAV file: its channels, rate and bytes of sound (data false: only
        /// their count).
        /// </summary>
        internal static (int canais, int frequencia, int tamanho, byte[] dados) LerWav(string caminho, bool dados) {
            using (BinaryReader r = new BinaryReader(File.OpenRead(caminho))) {
                if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "RIFF" || Encoding.ASCII.GetString(r.ReadBytes(8), 4, 4) != "WAVE") {
                    throw new InvalidDataException("not a WAV file");
                }
                int canais = 0, frequencia = 0;
                while (true) {
                    string id = Encoding.ASCII.GetString(r.ReadBytes(4));
                    int tamanho = r.ReadInt32();
                    if (id == "fmt ") {
                        byte[] fmt = r.ReadBytes(tamanho);
                        canais = BitConverter.ToInt16(fmt, 2);
                        frequencia = BitConverter.ToInt32(fmt, 4);
                        if (BitConverter.ToInt16(fmt, 0) != 1 || BitConverter.ToInt16(fmt, 14) != 16) throw new InvalidDataException("not 16-bit PCM");
                    }
                    else if (id == "data" && canais > 0) {
                        tamanho = (int)Math.Min(tamanho, r.BaseStream.Length - r.BaseStream.Position);
                        return (canais, frequencia, tamanho, dados ? r.ReadBytes(tamanho) : null);
                    }
                    else {
                        r.BaseStream.Seek(tamanho + (tamanho & 1), SeekOrigin.Current);
                    }
                }
            }
        }
    }

    public class WWW {
        private string caminho;

        public WWW(string url) {
            caminho = url.StartsWith("file://") ? url.Substring(7) : url;
        }

        /// <summary>
        /// Always true, because GetAudioClip reads the file at once; Unity's WWW downloads in the
        /// background and reports not done until it finishes.
        /// </summary>
        public bool isDone { get { return true; } }

        // A file that can't be read gives a clip that never loads.
        public AudioClip GetAudioClip(bool threeD, bool stream) {
            AudioClip clip = new AudioClip { name = Path.GetFileNameWithoutExtension(caminho), loadState = AudioDataLoadState.Loading };
            try {
                var wav = AudioClip.LerWav(caminho, true);
                clip.frequencia = wav.frequencia;
                clip.amostras = new float[wav.tamanho / (2 * wav.canais)];
                for (int i = 0; i < clip.amostras.Length; i++) {
                    // Only the first channel of each frame is kept, so a stereo clip becomes mono;
                    // a Unity clip keeps every channel.
                    clip.amostras[i] = BitConverter.ToInt16(wav.dados, i * 2 * wav.canais) / 32768f;
                }
                clip.loadState = AudioDataLoadState.Loaded;
            }
            catch (Exception e) {
                clip.loadState = AudioDataLoadState.Failed;
                Console.WriteLine("[Audio] cannot read " + caminho + ": " + e.Message);
            }
            return clip;
        }
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;
        public float time;
        private bool tocando, pausado;
        private static Dictionary<int, double[]> janelas = new Dictionary<int, double[]>();

        public bool isPlaying { get { return tocando; } }

        // After Pause, Play goes on from the same time.
        public void Play() {
            if (!pausado) time = 0;
            pausado = false;
            tocando = clip != null && clip.amostras != null;
        }

        public void Pause() {
            pausado = tocando;
            tocando = false;
        }

        public void Stop() {
            tocando = pausado = false;
            time = 0;
        }

        internal void Avancar(float dt) {
            if (!tocando) return;
            time += dt;
            if (time < clip.length) return;
            if (loop && clip.length > 0) {
                time %= clip.length;
            }
            else {
                Stop();
            }
        }

        /// <summary>
        /// The magnitudes of a Blackman-windowed FFT, of twice the array's length, of the clip's
        /// first channel at the play position; zeros when nothing plays.
        /// </summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) {
            Array.Clear(samples, 0, samples.Length);
            if (!tocando) return;
            // The channel and window arguments are ignored and any array length is taken; Unity
            // reads the given channel and wants a power of two from 64 to 8192.
            int n = samples.Length * 2, inicio = (int)(time * clip.frequencia);
            if (!janelas.TryGetValue(n, out double[] janela)) janelas[n] = janela = MathNet.Numerics.Window.Blackman(n);
            Complex[] x = new Complex[n];
            double soma = 0;
            for (int i = 0; i < n; i++) {
                int k = inicio + i;
                x[i] = new Complex(janela[i] * (k < clip.amostras.Length ? clip.amostras[k] : 0), 0);
                soma += janela[i];
            }
            Fourier.Forward(x, FourierOptions.NoScaling);
            for (int i = 0; i < samples.Length; i++) {
                samples[i] = (float)(x[i].Magnitude * 2 / soma);
            }
        }
    }
}
