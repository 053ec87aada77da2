using UnityEngine;
using UnityEngine.UI;

public class BotaoReageMusica : MonoBehaviour {

    public MenuInicialMusica musicaHandler;

    public Image imgFundo;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        // Found lazily because the music object persists across scenes and may not be assigned.
        if (musicaHandler == null) {
            musicaHandler = GameObject.Find("Musica").GetComponent<MenuInicialMusica>();
        }

        // Only the alpha follows intensidade. RGB is kept from the image.
        imgFundo.color = new Color(imgFundo.color.r, imgFundo.color.g, imgFundo.color.b, musicaHandler.intensidade);

    }
}
