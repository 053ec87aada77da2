/*
 * Turns the music playing on this object's AudioSource into per-frame loudness values that other
 * scripts read. Start loads the chosen file from disk. While the game is unpaused, Update runs a
 * fixed chain: a 512-sample spectrum, eight weighted frequency bands, falling-peak buffers, bands
 * normalized against each band's highest value so far, a summed amplitude, and the average of the
 * normalized bands. Results sit in static arrays and fields, plus GetAmplitudeMedia, which the
 * camera zoom, enemy speed and spawner read. Each step reads what the previous one wrote that
 * frame, so the order in Update matters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class AudioEngine : MonoBehaviour
{
    public static AudioEngine instance;
    /// <summary>
    /// Raw spectrum filled by GetSpectrumData. Its length of 512 also fixes how FazerFreqBands
    /// splits it, because its band sizes add up to exactly 512.
    /// </summary>
    public static float[] amostras = new float[512];
    public static float[] freqBand = new float[8];
    public static float[] bandBuffer = new float[8];
    /// <summary>
    /// Each band divided by its highest value so far, so values stay in 0..1 once the maximum has
    /// caught up.
    /// </summary>
    public static float[] audioBand = new float[8];
    public static float[] audioBandBuffer = new float[8];
    public static float amplitude, amplitudeBuffer;
    float amplitudeHighest;
    private float amplitudeMedia;
    private AudioSource audioSource;
    private float[] bufferDecrease = new float[8];
    private float[] freqBandHighest = new float[8];

    /// <summary>
    /// Starting value for every band's running maximum, so a band quieter than this normalizes to
    /// below 1 instead of to 1 on the first frames.
    /// </summary>
    public float audioProfile;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        amplitudeMedia = 0f;
        ResetBandBuffer();

        audioSource = GetComponent<AudioSource>();

        StartCoroutine(StartAudio(audioSource, PlayerPrefs.GetString("musicaEscolhida")));

        AudioProfile(audioProfile);
    }

    // Update is called once per frame
    void Update()
    {
        // While paused nothing is recomputed, so every reader keeps seeing the last values.
        if(!EstadoJogo.instance.jogoPausado)
        {
            GetSpectrumAudioSource();
            FazerFreqBands();
            BandBuffer();
            CriarAudioBands();
            GetAmplitude();
            SetAmplitudeMedia();
        }
    }

    private void ResetBandBuffer()
    {
        for (int i = 0; i < 8; i++)
        {
            bandBuffer[i] = 0.0f;
        }
    }

    private void CriarAudioBands()
    {
        for (int i = 0; i < 8; i++)
        {
            // The maximum only ever rises, so one loud passage lowers every later normalized value
            // of that band.
            if (freqBand[i] > freqBandHighest[i])
            {
                freqBandHighest[i] = freqBand[i];
            }

            audioBand[i] = (freqBand[i] / freqBandHighest[i]);
            audioBandBuffer[i] = (bandBuffer[i] / freqBandHighest[i]);
        }
    }

    private void GetAmplitude()
    {
        float currentAmplitude = 0.0f;
        float currentAmplitudeBuffer = 0.0f;

        for (int i = 0; i < 8; i++)
        {
            currentAmplitude += audioBand[i];
            currentAmplitudeBuffer += audioBandBuffer[i];
        }
        if (currentAmplitude > amplitudeHighest)
        {
            amplitudeHighest = currentAmplitude;
        }
        // The sum of eight normalized bands (0..8) is divided by the largest sum seen. The guard
        // returns 0 until some sound has been measured.
        amplitude = amplitudeHighest > 0 ? currentAmplitude / amplitudeHighest : 0;
        amplitudeBuffer = amplitudeHighest > 0 ? currentAmplitudeBuffer / amplitudeHighest : 0;
    }

    void AudioProfile(float audioProfile)
    {
        for (int i = 0; i < 8; i++)
        {
            freqBandHighest[i] = audioProfile;
        }
    }

    void GetSpectrumAudioSource()
    {
        audioSource.GetSpectrumData(amostras, 0, FFTWindow.Blackman);
    }

    void BandBuffer()
    {
        for (int i = 0; i < 8; i++)
        {
            // A new peak jumps the buffer up to it and restarts its fall speed at 0.005.
            if (freqBand[i] > bandBuffer[i])
            {
                bandBuffer[i] = freqBand[i];
                bufferDecrease[i] = 0.005f;
            }

            if (freqBand[i] < bandBuffer[i])
            {
                bandBuffer[i] -= bufferDecrease[i];
                if (bandBuffer[i] < 0)
                {
                    bandBuffer[i] = 0;
                }
                // Fall speed grows 30% each frame below the peak (0.005, 0.0065, 0.00845...), so
                // the buffer eases down and then drops fast, never below 0.
                bufferDecrease[i] *= 1.3f;
            }
        }
    }
    void FazerFreqBands()
    {
        int contador = 0;
        for (int i = 0; i < 8; i++)
        {
            float media = 0f;
            // Band i takes 2^(i+1) samples (2, 4, ... 128), and the last band adds 2 to reach 258,
            // so all 512 samples are used in order.
            int quantidadeSample= (int)Mathf.Pow(2, (i + 1));
            if (i == 7)
            {
                quantidadeSample += 2;
            }
            for (int j = 0; j < quantidadeSample;j++)
            {
                // Each sample is weighted by its index plus one, which lifts higher frequencies
                // whose raw values are small.
                media += amostras[contador] * (contador + 1);
                contador++;
            }

            // Divided by contador, the running total of samples used so far, not this band's own
            // count: band 0 by 2, band 1 by 6, band 2 by 14.
            media = (media/contador);
            freqBand[i] = (media * 10f);
        }
    }

    public float GetAmplitudeMedia()
    {
        return amplitudeMedia;
    }

    public void SetAmplitudeMedia()
    {
        float soma = 0f;
        for (int i = 0; i < 8; i++)
        {
            soma += audioBand[i];
        }
        // Mean of the eight normalized bands. The loudness thresholds in the camera, enemy and
        // spawner scripts compare against this.
        amplitudeMedia = soma / 8f;
    }

    public IEnumerator StartAudio(AudioSource audioSource, string caminhoFicheiro)
    {
        //dá-se load nas informaçãoes do ficheiro de audio
        WWW audioLoader = new WWW("file://"+caminhoFicheiro);
        while (!audioLoader.isDone)
        {
            yield return null;
        }
        //obtém-se a informação do ficheiro de audio em formato AudioClip
        AudioClip clip = audioLoader.GetAudioClip(false,true);

        //espera até a informação estar completamente carregada, ou até falhar;
        while (clip.loadState != AudioDataLoadState.Loaded && clip.loadState != AudioDataLoadState.Failed)
        {
            yield return null;
        }
        //atribui-se a informação ao audiosource, para posterior utilização 
        audioSource.clip = clip;
        // The flag and Play happen in the same frame, so EstadoJogo's end check sees a clip that has
        // started; one that failed to load never plays, and the round ends.
        EstadoJogo.instance.cenaCarregada = true;
        audioSource.Play();
    }
}
