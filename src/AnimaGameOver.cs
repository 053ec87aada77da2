/*
 * Pops the score, then the new-high-score text, onto the game-over screen by growing each from
 * zero scale, after asking the ad manager for an interstitial when the stored flag is 1.
 */
using UnityEngine;

public class AnimaGameOver : MonoBehaviour {

	private bool animar;
	private float velScale;

	public GameObject pontos;
	public GameObject novoHighTexto;

	void Start () {
		if (PlayerPrefs.GetInt ("PedirNovoInterstitialAD") == 1) {
			AdsManager.instance.PedirInterstitialAD ();
		}
		
		animar = true;
		velScale = 0.1f;
		pontos.transform.localScale = new Vector3 (0, 0, 0);
		novoHighTexto.transform.localScale = new Vector3 (0, 0, 0);
	}

	void Update () {

		if (animar) {
			// Growth is 0.1 per frame with no delta time, and the text only starts growing once
			// the score's scale passes 1.
			if (pontos.transform.localScale.x <= 1) {
				pontos.transform.localScale = new Vector3 (pontos.transform.localScale.x + velScale, pontos.transform.localScale.y + velScale, pontos.transform.localScale.z + velScale);
			} else {
				novoHighTexto.transform.localScale = new Vector3 (novoHighTexto.transform.localScale.x + velScale, novoHighTexto.transform.localScale.y + velScale, novoHighTexto.transform.localScale.z + velScale);
				if (novoHighTexto.transform.localScale.x >= 1) {
					animar = false;
				}
			}
		}

	}
}
