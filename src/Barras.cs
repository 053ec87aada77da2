using UnityEngine;

/// <summary>
/// Classe que controla as barras do fundo
/// </summary>
public class Barras : MonoBehaviour {


    /// <summary>
    /// Banda de frequência da música utilizada
    /// </summary>
    public int band;
    public float inicioScale;
    public float maxScale;
    /// <summary>
    /// script que controla a cor do fundo
    /// </summary>
    [SerializeField]
    private AlteraIntensidadeAmplitude backgroundHandlerScript;
    /// <summary>
    /// alpha da barra
    /// </summary>
    [SerializeField]
    private float alpha;

    /// <summary>
    /// Matrial utilizado na barra
    /// </summary>
    private Material material_sprite;
    /// <summary>
    /// Variável auxiliar para controlar a velocidade da troca das cores
    /// </summary>
    private short limitador;

    void Start() {
        limitador = 0;
        // Reading materials gives this renderer its own material instances, so setting the colour
        // affects only this bar.
        material_sprite = GetComponent<MeshRenderer>().materials[0];
    }

    void Update() {
        if (!EstadoJogo.instance.jogoPausado)
        {
            if (limitador >= 5)
            {
                limitador = 0;
            }
            else
            {
                // Height grows with the band, so a buffer of 0.5 with maxScale 4 and inicioScale 1
                // gives a scale of 3.
                transform.localScale = new Vector3(transform.localScale.x, (AudioEngine.audioBandBuffer[band] * maxScale) + inicioScale, transform.localScale.z);

                // The colour follows the background colour scaled by this band, so it relies on
                // the background script keeping currentBackgroundColor up to date.
                Color col = new Color(backgroundHandlerScript.currentBackgroundColor.r * AudioEngine.audioBandBuffer[band], backgroundHandlerScript.currentBackgroundColor.g * AudioEngine.audioBandBuffer[band], backgroundHandlerScript.currentBackgroundColor.b * AudioEngine.audioBandBuffer[band], alpha);

                material_sprite.color = col;


                limitador++;
                limitador++;
            }
        }
    }

}
