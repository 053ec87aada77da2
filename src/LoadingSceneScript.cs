/*
 * Starts loading proximoNivel in the background and, if VerAds was set, shows an interstitial,
 * flags a new request and clears VerAds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingSceneScript : MonoBehaviour {

    public string proximoNivel;
    public AdsManagerHandler adsHandler;

    void Start () {
        SceneManager.LoadSceneAsync(proximoNivel);

        //Mostrar Ad caso seja pedido
        if (adsHandler != null && PlayerPrefs.GetInt("VerAds") == 1) {
            adsHandler.MostrarInterstitialAD();
            PlayerPrefs.SetInt("PedirNovoInterstitialAD", 1);
            PlayerPrefs.SetInt("VerAds", 0);
        }
    }
}
