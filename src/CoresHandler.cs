/*
 * Tints the nine ship preview images when the scene starts. Each ship's colour is kept as a single
 * float in PlayerPrefs, and Utilidades.HSVToRGB converts it into red, green and blue components.
 * Before that, an interstitial ad is requested if a previous ad showing left the request flag set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoresHandler : MonoBehaviour {

    public Image imgNaveBase;
    public Image imgNaveNightHawk;
    public Image imgNaveThunderstorm;
    public Image imgNaveRift;
    public Image imgNaveNight;
    public Image imgNavePhantom;
    public Image imgNaveDestroyer;
    public Image imgNaveCruiser;
    public Image imgNaveOrion;

	// Use this for initialization
	void Start () {

        // LoadingSceneScript sets this flag after showing an interstitial, so a new one is
        // requested here.
        if (PlayerPrefs.GetInt("PedirNovoInterstitialAD") == 1) {
            AdsManager.instance.PedirInterstitialAD();
        }

        // The same three variables are reused for every ship; they are passed by ref to receive
        // the converted channels.
        float r = 0;
        float g = 0;
        float b = 0;

        // A ship whose key was never saved reads as 0, because that is GetFloat's default.
        Utilidades.HSVToRGB(PlayerPrefs.GetFloat("corNaveBase"), ref r, ref g, ref b);
        imgNaveBase.color = new Color(r, g, b);

        Utilidades.HSVToRGB(PlayerPrefs.GetFloat("corNaveNightHawk"), ref r, ref g, ref b);
        imgNaveNightHawk.color = new Color(r, g, b);

        Utilidades.HSVToRGB(PlayerPrefs.GetFloat("corNaveThunderstorm"), ref r, ref g, ref b);
        imgNaveThunderstorm.color = new Color(r, g, b);

        Utilidades.HSVToRGB(PlayerPrefs.GetFloat("corNaveRift"), ref r, ref g, ref b);
        imgNaveRift.color = new Color(r, g, b);

        Utilidades.HSVToRGB(PlayerPrefs.GetFloat("corNaveNight"), ref r, ref g, ref b);
        imgNaveNight.color = new Color(r, g, b);

        Utilidades.HSVToRGB(PlayerPrefs.GetFloat("corNavePhantom"), ref r, ref g, ref b);
        imgNavePhantom.color = new Color(r, g, b);

        Utilidades.HSVToRGB(PlayerPrefs.GetFloat("corNaveDestroyer"), ref r, ref g, ref b);
        imgNaveDestroyer.color = new Color(r, g, b);

        Utilidades.HSVToRGB(PlayerPrefs.GetFloat("corNaveCruiser"), ref r, ref g, ref b);
        imgNaveCruiser.color = new Color(r, g, b);

        Utilidades.HSVToRGB(PlayerPrefs.GetFloat("corNaveOrion"), ref r, ref g, ref b);
        imgNaveOrion.color = new Color(r, g, b);

    }
}
