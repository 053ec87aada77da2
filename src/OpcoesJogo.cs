/*
 * Holds the options screen state for music and sound effects. On Start it reads both preferences,
 * where anything but 1 means off, shows the matching ON or OFF button of each pair, hides the
 * no-ads button after a recorded purchase and requests an interstitial if one is flagged.
 * MudaBotaoMusica and MudaBotaoSomJogo swap the visible button and save the opposite of the
 * current flag, but leave the flag itself unchanged. BotaoMuteMusica and BotaoMuteSom therefore
 * flip the flag after calling them.
 */
using UnityEngine;

public class OpcoesJogo : MonoBehaviour {

    public GameObject botaoNoAds;

    public bool musicaOn;
    public GameObject botaoMusicaON;
    public GameObject botaoMusicaOFF;

    public bool somJogoOn;
    public GameObject btnSomJogoON;
    public GameObject btnSomJogoOFF;
   

    // Use this for initialization
    void Start () {


        // A missing key reads as 0, so the flag starts false unless 1 was saved.
        if (PlayerPrefs.GetInt("MusicaOn") == 1) {
            musicaOn = true;
        }
        else {
            musicaOn = false;
        }
		
        if (PlayerPrefs.GetInt("SomJogoOn") == 1) {
            somJogoOn = true;
        }
        else {
            somJogoOn = false;
        }

        if (somJogoOn) {
            btnSomJogoON.SetActive(true);
            btnSomJogoOFF.SetActive(false);
        }
        else {
            btnSomJogoON.SetActive(false);
            btnSomJogoOFF.SetActive(true);
        }

        if (musicaOn) {
            botaoMusicaON.SetActive(true);
            botaoMusicaOFF.SetActive(false);
        }
        else {
            botaoMusicaON.SetActive(false);
            botaoMusicaOFF.SetActive(true);
        }


        //caso tenha dado buy no Ads -> botão no
        if (PlayerPrefs.GetInt("CompraAdsRemovidos") == 1) {
            botaoNoAds.SetActive(false);
        }

        //Pedir Ad necessario
        if (PlayerPrefs.GetInt("PedirNovoInterstitialAD") == 1) {
            AdsManager.instance.PedirInterstitialAD();
        }


    }

    /// <summary>
    /// The branch uses the flag's current value, so calling this twice without flipping musicaOn
    /// writes the same state twice.
    /// </summary>
    public void MudaBotaoMusica() {
        if (musicaOn) {
            botaoMusicaON.SetActive(false);
            botaoMusicaOFF.SetActive(true);

            PlayerPrefs.SetInt("MusicaOn", 0);

        }
        else {
            botaoMusicaON.SetActive(true);
            botaoMusicaOFF.SetActive(false);

            PlayerPrefs.SetInt("MusicaOn", 1);
        }
    }

    public void MudaBotaoSomJogo() {
        if (somJogoOn) {
            btnSomJogoON.SetActive(false);
            btnSomJogoOFF.SetActive(true);

            PlayerPrefs.SetInt("SomJogoOn", 0);
        }
        else {
            btnSomJogoON.SetActive(true);
            btnSomJogoOFF.SetActive(false);

            PlayerPrefs.SetInt("SomJogoOn", 1);
        }
    }
}
