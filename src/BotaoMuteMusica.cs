/*
 * Toggles background music on button click by flipping the OpcoesJogo music flag, storing it as
 * MusicaOn and stopping or playing the AudioSource on the Musica object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BotaoMuteMusica : MonoBehaviour {

    public GameObject opcoesJogo;

    public GameObject musica;

    // Use this for initialization
    void Start () {

        GetComponent<Button>().onClick.AddListener(ToogleMusica);

    }

    void ToogleMusica() {

        // The Musica object persists across scenes, so it is looked up by name when no reference
        // was assigned.
        if (musica == null) {
            musica = GameObject.Find("Musica");
        }

        if (opcoesJogo.GetComponent<OpcoesJogo>().musicaOn) {

            // MudaBotaoMusica runs before the flag changes because it picks which button to show
            // from the current value.
            opcoesJogo.GetComponent<OpcoesJogo>().MudaBotaoMusica();
            opcoesJogo.GetComponent<OpcoesJogo>().musicaOn = false;
            PlayerPrefs.SetInt("MusicaOn", 0);
            musica.GetComponent<AudioSource>().Stop();

        }
        else {

            opcoesJogo.GetComponent<OpcoesJogo>().MudaBotaoMusica();
            opcoesJogo.GetComponent<OpcoesJogo>().musicaOn = true;
            PlayerPrefs.SetInt("MusicaOn", 1);
            musica.GetComponent<AudioSource>().Play();
        }
    }

}
