using UnityEngine;
using UnityEngine.UI;

public class SelecionaImgMedalhaLista : MonoBehaviour {

    public Sprite medalhaOuro;
    public Sprite medalhaPrata;
    public Sprite medalhaBronze;

    /// <summary>
    /// The Pref key is title + "-" + artist + "MedalhaMaxima", e.g. "Away-Artista
    /// AwayMedalhaMaxima".
    /// </summary>
    public void setMedalha(string nomeMusica, string artista) { //Obter maxima medalha da musica da lista dos Prefs e dar set no objecto
        if (PlayerPrefs.HasKey(nomeMusica + "-" + artista + "MedalhaMaxima")) {
            var medalha = PlayerPrefs.GetInt(nomeMusica + "-" + artista + "MedalhaMaxima");
            if (medalha == 3) {
                GetComponent<Image>().sprite = medalhaOuro;
            }
            else if (medalha == 2) {
                GetComponent<Image>().sprite = medalhaPrata;
            }
            else {
                GetComponent<Image>().sprite = medalhaBronze;
            }
            
        }
        else { //caso não haja Pref, esta invisivel (sem medalha)
            GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
        }
    }

}
