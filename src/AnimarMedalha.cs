/*
 * Fills the medal image up to full, then, when the medal is worth more than one orb, hands the orb
 * count to the ad manager and shows it; that last step repeats every frame once the image is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimarMedalha : MonoBehaviour {

	public Image medalha;
	public float velocidade;
	public int valorOrbs;
	public GameObject orbs;
	public Text orbsText;

	private bool animar;

	void OnEnable(){
		animar = true;
		medalha.fillAmount = 0;
	}
	
	void Update () {
		if (medalha.fillAmount >= 1) {
			animar = false;
		}
		if (animar) {
			medalha.fillAmount += velocidade;
		} else {
			if (valorOrbs > 1) {
				AdsManager.instance.numOrbsaDobrar = valorOrbs;
				orbsText.text = valorOrbs + string.Empty;
				orbs.SetActive (true);
			}
		}
	}
}
