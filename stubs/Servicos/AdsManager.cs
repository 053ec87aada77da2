// Stand-in for the ad service (no ads are shown): it logs each request and each ad it would
// show, and clears the request flag that it answers.
using UnityEngine;

public class AdsManager : MonoBehaviour {

    public static AdsManager instance;

    public int numOrbsaDobrar;

    // One object lives across scenes.
    void Awake() {
        if (instance != null && instance != this) {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void PedirInterstitialAD() {
        Debug.Log("[Ads] interstitial pedido");
        PlayerPrefs.SetInt("PedirNovoInterstitialAD", 0);
    }

    public void PedirRewardVideoAD() {
        Debug.Log("[Ads] reward video pedido");
        PlayerPrefs.SetInt("PedirNovoRewardAD", 0);
    }
}
