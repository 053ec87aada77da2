// Stand-in for the ad service's display (no ads are shown): it logs the ad it would show.
using UnityEngine;

public class AdsManagerHandler : MonoBehaviour {

    public void MostrarInterstitialAD() {
        Debug.Log("[Ads] interstitial mostrado");
    }
}
