/*
 * Persistent menu music player that also analyses its own audio every frame. It plays according to
 * MusicaOn, survives scene loads and removes duplicate instances. Update runs a fixed pipeline:
 * 512 spectrum samples become 8 bands, each band gets a decaying peak buffer, bands are normalised
 * by their running maxima, and the summed result is normalised again into intensidade, which UI
 * scripts read. The sample and band arrays are static, so every instance shares them.
 */
using UnityEngine;

public class MenuInicialMusica : MonoBehaviour {

    public float diminuicaoIntensidadePreDef;

    public GameObject opcoesJogo;

    private AudioSource audioSource;

    public static float[] amostras = new float[512];

    public static float[] freqBand = new float[8];
    public static float[] bandBuffer = new float[8];
    private float[] bufferDecrease = new float[8];

    private float[] freqBandHighest = new float[8];
    public static float[] audioBand = new float[8];
    public static float[] audioBandBuffer = new float[8];
    public static float amplitude;
    public static float amplitudeBuffer;
    private float amplitudeHighest;
    public float audioProfile;

    public float intensidade; //0.1f - 1.0f

    private void Awake() {
        DontDestroyOnLoad(this.transform.gameObject);

        // The count includes this object, so more than one means an earlier copy already exists
        // and this newer one removes itself.
        if (FindObjectsOfType(GetType()).Length > 1) {
            Destroy(this.transform.gameObject);
        }
    }

    void Start() {
        //Reset valores do audioBand
        ResetBandBuffer();

        audioSource = GetComponent<AudioSource>();

        //Tocar musica
        if (!PlayerPrefs.HasKey("MusicaOn")) {
            PlayerPrefs.SetInt("MusicaOn", 1);
            audioSource.Play();
        }
        else {
            if (PlayerPrefs.GetInt("MusicaOn") == 1) {
                audioSource.Play();
            }
        }

        // Seeding each band's maximum with audioProfile gives the divisions in CriarAudioBands a
        // starting floor before real peaks are seen.
        AudioProfile(audioProfile);
    }


    // Update is called once per frame
    void Update() {

        GetSpectrumAudioSource();
        FazerFreqBands();
        BandBuffer();
        CriarAudioBands();
        GetAmplitude();

        if (amplitudeBuffer > 1) {
            amplitudeBuffer = 1f;
        }
        if (amplitudeBuffer < 0) {
            amplitudeBuffer = 0;
        }

        // For example, with diminuicaoIntensidadePreDef 2 and a clamped amplitudeBuffer of 0.6,
        // intensidade is 0.3 + 0.1 = 0.4; silence still yields 0.1.
        intensidade = amplitudeBuffer / diminuicaoIntensidadePreDef;
        intensidade = intensidade + 0.1f;

    }

    //zeroa todas as bands, ao principio...
    void ResetBandBuffer() {
        for (int i = 0; i < 8; i++) {
            bandBuffer[i] = 0f;
        }
    }

    void CriarAudioBands() {
        for (int i = 0; i < 8; i++) {
            if (freqBand[i] > freqBandHighest[i]) {
                freqBandHighest[i] = freqBand[i];
            }

            //valor entre 0-1
            audioBand[i] = freqBand[i] / freqBandHighest[i];
            audioBandBuffer[i] = bandBuffer[i] / freqBandHighest[i];
        }
    }

    void GetAmplitude() {
        float currentAmplitude = 0;
        float currentAmplitudeBuffer = 0;

        //somar todas as audioBands
        for (int i = 0; i < 8; i++) {
            currentAmplitude += audioBand[i];
            currentAmplitudeBuffer += audioBandBuffer[i];
        }

        // amplitudeHighest only grows, so loud passages make later quiet ones read lower.
        if (currentAmplitude > amplitudeHighest) {
            amplitudeHighest = currentAmplitude;
        }

        amplitude = amplitudeHighest > 0 ? currentAmplitude / amplitudeHighest : 0;
        amplitudeBuffer = amplitudeHighest > 0 ? currentAmplitudeBuffer / amplitudeHighest : 0;
    }

    void AudioProfile(float audioProfile) {
        for (int i = 0; i < 8; i++) {
            freqBandHighest[i] = audioProfile;
        }
    }

    void GetSpectrumAudioSource() {
        audioSource.GetSpectrumData(amostras, 0, FFTWindow.Blackman);
    }

    /// <summary>
    /// A new peak resets the fall rate to 0.005; otherwise the buffer drops by a rate that grows
    /// 1.3 times each frame (0.005, 0.0065, 0.00845 and so on) and stops at 0.
    /// </summary>
    void BandBuffer() {
        for (int g = 0; g < 8; g++) {
            if (freqBand[g] > bandBuffer[g]) {
                bandBuffer[g] = freqBand[g];
                bufferDecrease[g] = 0.005f;
            }

            if (freqBand[g] < bandBuffer[g]) {
                bandBuffer[g] -= bufferDecrease[g];
                if (bandBuffer[g] < 0) {
                    bandBuffer[g] = 0;
                }
                bufferDecrease[g] *= 1.3f;
            }
        }
    }

    void FazerFreqBands() {
        int count = 0;

        for (int i = 0; i < 8; i++) {

            float media = 0;
            // Band i takes 2^(i+1) samples; with 2 extra on the last band the sizes are 2, 4, 8,
            // 16, 32, 64, 128 and 258, totalling all 512 samples.
            int sampleCount = (int)Mathf.Pow(2, i + 1); //2-2,4,8,16,32,64,128

            if (i == 7) {
                sampleCount += 2;
            }

            for (int j = 0; j < sampleCount; j++) {
                // Each sample is weighted by its 1-based position, and the sum is divided by the
                // running total count rather than the band size. For band 0 that gives (a0*1 +
                // a1*2) / 2.
                media = media + amostras[count] * (count + 1);
                count++;
            }

            media = media / count;

            freqBand[i] = media * 10;

        }
    }

    /// <summary>
    /// Plain mean of the eight normalised bands, with no running-maximum scaling, so it lies
    /// between 0 and 1 whenever each band does.
    /// </summary>
    public float GetAmplitudeMedia() {

        float currentAmplitude = 0;

        for (int i = 0; i < 8; i++) {
            currentAmplitude = currentAmplitude + audioBand[i];
        }

        currentAmplitude = currentAmplitude / 8;

        return currentAmplitude;
    }

}
