using UnityEngine;

/// <summary>
/// Classe que controla a nave do jogador.
/// </summary>
public class NaveControls : MonoBehaviour {

    public GameObject FundoObj;
    public SpriteRenderer imgNave;
    public string nomeCorNave; //nome da color usada para colorir a nave
    public Camera cam; //camera principal
    private float maxWidth; //largura máxima que a nave pode chegar
    private GameObject pontuacao; //Objeto responsável por controlar a pontução

    void Start() {
        float R = 0;
        float G = 0;
        float B = 0;

        // A missing key reads as 0, which is still passed to HSVToRGB.
        Utilidades.HSVToRGB(PlayerPrefs.GetFloat(nomeCorNave), ref R, ref G, ref B);

        imgNave.color = new Color(R, G, B);
        if (cam == null)
        {
            cam = Camera.main;
        }
        // The scene needs an object named Pontuacao with AtualizadorScore on it, since collisions
        // use it.
        pontuacao = GameObject.Find("Pontuacao");
        Vector3 upperCorner = new Vector3(Screen.width, Screen.height, 0.0f);
        Vector3 targetWidth = cam.ScreenToWorldPoint(upperCorner);
        float metadeLarguraNave = GetComponent<SpriteRenderer>().bounds.extents.x;
        // The right screen edge in world units minus half the ship width keeps the whole sprite on
        // screen. The clamp is symmetric, so it matches the screen only with the camera centred on
        // x = 0.
        maxWidth = targetWidth.x - metadeLarguraNave;
    }

    void Update() {
        
        if (!EstadoJogo.instance.jogoPausado)
        {
            Vector3 nextMousePos = cam.ScreenToWorldPoint(Input.mousePosition);
            // Only x follows the mouse; y and z stay fixed.
            Vector3 nextMousePosCorrected = new Vector3(nextMousePos.x, transform.position.y, transform.position.z);
            float movement = Mathf.Clamp(nextMousePosCorrected.x, -maxWidth, maxWidth);

            nextMousePosCorrected = new Vector3(movement, nextMousePosCorrected.y, nextMousePosCorrected.z);
            transform.position = nextMousePosCorrected;
        }
 
    }

    //colisão com uma nave inimiga.
    private void OnTriggerEnter2D(Collider2D inimigo)
    {

        if (inimigo.CompareTag("Inimigo"))
        {
            pontuacao.GetComponent<AtualizadorScore>().diminuirPontos(450);
            EstadoJogo.instance.Escudo_Penalizacao();
            FundoObj.GetComponent<AlteraIntensidadeAmplitude>().AtingirNave(); //aciona o efeito de ataque na tela.
        }
    }

}
