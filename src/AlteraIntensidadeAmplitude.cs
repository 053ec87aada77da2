using UnityEngine;

/// <summary>
/// Classe que controla as mudanças de cores do fundo, e dá um efeito de falha na tela
/// quando uma nave é destruída.
/// </summary>
public class AlteraIntensidadeAmplitude : MonoBehaviour {

    /// <summary>
    /// Alpha de quando o fundo toma um efeito de falha.
    /// </summary>
    public float atingidoAlpha;
    /// <summary>
    /// Alpha do fundo de estrelas.
    /// </summary>
    public float alpha;
    /// <summary>
    /// Intensidade atual.
    /// </summary>
    public float intens;
    public float corintens;

    private bool atingido;//flag que diz que a nave foi atingida
    private int atingidoContador;//contador para definir o tempo do efeito provocado pela destruição de uma nave
    [SerializeField]
    private float velocidadeVariacaoIntensidadeCor; //velocidade que a cor muda em relação ao ritmo da música

    private float valorCor;//valor usado para definir a cor atual
    public Color currentBackgroundColor;//cor atual do fundo

    void Start() {
        atingidoContador = 0;
        atingido = false;
    }

    void Update() {

        if (!EstadoJogo.instance.jogoPausado)
        {
            //atualiza o contador quando a nave é atingida. O tempo do efeito é controlado por ele.
            if (atingidoContador > 0)
            {
                atingidoContador--;
            }
            // Once the counter reaches zero the hit effect ends. It is counted in Update calls,
            // not seconds, so its length depends on frame rate.
            if (atingidoContador == 0)
            {
                atingido = false;
            }

            float VolumeLevel = AudioEngine.amplitudeBuffer;

            if (VolumeLevel > 1.0f) //garante que a intensidade não será maior que 1 ou menor que 0
            {
                VolumeLevel = 1.0f;
            }
            else if (VolumeLevel < 0.0f)
            {
                VolumeLevel = 0.0f;
            }

            intens = VolumeLevel;

            Color col;
            if (atingido) //se a nave foi atingida, o fundo fica com uma cor avermelhada e assim permanece até terminar o contador.
            {
                // Red fades with the counter, from 0.025 × 35 = 0.875 on the first frame down to
                // 0.025 on the last.
                col = new Color(0.025f * atingidoContador, 0, 0, atingidoAlpha);
                // The camera is shaken on every frame of the effect, not just once.
                CameraEfeitos.instance.abanarCamera();
            }
            else //se o fundo não foi atingido, a cor do fundo muda de acordo com o ritmo da música.
            {
                UpdateIntensidadeCor(VolumeLevel);
                UpdateBackgroundColor(); //a cor muda de acordo com cálculo feito na função UpdateIntensidadeCor.
                // The colour is scaled by volume, so silence gives black at the background alpha.
                col = new Color(currentBackgroundColor.r * VolumeLevel, currentBackgroundColor.g * VolumeLevel, currentBackgroundColor.b * VolumeLevel, alpha);
            }

            GetComponent<SpriteRenderer>().color = col;
        }

    }

    public void AtingirNave() {
        // This gives 35 frames of red effect; with the 0.025 factor, red starts at 0.875.
        atingidoContador = 35;
        atingido = true;
    }


    private void UpdateBackgroundColor() //atualiza a cor do fundo
    {
        float R = 0;
        float G = 0;
        float B = 0;

        Utilidades.HSVToRGB(valorCor, ref R, ref G, ref B);

        currentBackgroundColor = new Color(R, G, B, alpha);
    }

    void UpdateIntensidadeCor(float intensidade) //calcula um novo valor para a cor pós intensidade da música
    {
        // The target falls as volume rises: volume 0 gives 0.93, 0.5 gives about 0.72, and 1 gives
        // 0.085.
        float newColor = -(intensidade * intensidade) * 0.845f + 0.93f;
        corintens = newColor;

        // valorCor moves a fixed step per frame toward the target, so it lags the music and can
        // swing by one step around the target instead of settling on it.
        if (valorCor < newColor)
        {
            valorCor += velocidadeVariacaoIntensidadeCor;
        }
        else if (valorCor > newColor)
        {
            valorCor -= velocidadeVariacaoIntensidadeCor;
        }

    }

}
