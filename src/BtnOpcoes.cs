/*
 * Animates an options panel open or closed and makes a sample image pulse with the music. Each
 * frame, contentor scales toward 1 or 0 depending on isAberto, and the background image's alpha
 * follows the music handler's intensity. ToogleAbrir flips isAberto and swaps the sprites to
 * match.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnOpcoes : MonoBehaviour {

    public MenuInicialMusica musicaHandler;

    public Transform contentor;
    public Image imagemAmostra;
    public Image imagemAmostraFundo;
    public Sprite btnON;
    public Sprite btnONfundo;
    public Sprite btnOFF;
    public Sprite btnOFFfundo;

    public float velocidadeAnim;
    public bool isAberto;

    // Use this for initialization
    void Start () {
        isAberto = false;
        imagemAmostra.sprite = btnOFF;
        imagemAmostraFundo.sprite = btnOFFfundo;
    }
	
	// Update is called once per frame
	void Update () {

        // Only the alpha channel comes from the music intensity, which MenuInicialMusica keeps at
        // 0.1 or higher.
        imagemAmostraFundo.color = new Color(imagemAmostra.color.r, imagemAmostra.color.g, imagemAmostra.color.b, musicaHandler.intensidade);

        if (isAberto) {
            Vector3 scale = contentor.localScale;

            // Lerping by a fixed fraction each frame gives an easing curve: with velocidadeAnim
            // 0.2, a scale starting at 0 goes 0.2, 0.36, 0.488 and approaches 1 without reaching
            // it. Speed depends on frame rate because deltaTime is not used.
            scale.y = Mathf.Lerp(scale.y, 1f, velocidadeAnim);
            scale.x = Mathf.Lerp(scale.x, 1f, velocidadeAnim);

            contentor.localScale = scale;
        }
        else {
            // Closing uses the same easing toward 0, so the panel shrinks but is never
            // deactivated.
            Vector3 scale = contentor.localScale;

            scale.y = Mathf.Lerp(scale.y, 0f, velocidadeAnim);
            scale.x = Mathf.Lerp(scale.x, 0f, velocidadeAnim);

            contentor.localScale = scale;
        }
    }

    public void ToogleAbrir() {

        if (isAberto) {
            isAberto = false;
            imagemAmostra.sprite = btnOFF;
            imagemAmostraFundo.sprite = btnOFFfundo;
        }
        else {
            isAberto = true;
            imagemAmostra.sprite = btnON;
            imagemAmostraFundo.sprite = btnONfundo;
        }
    }

}
