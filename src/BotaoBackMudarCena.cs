/*
 * On the device back key (Escape), stores the ad flag, plays the click sound if game sound is on,
 * and loads the configured scene 0.18 s later so the sound can start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class BotaoBackMudarCena : MonoBehaviour {

	public AudioSource somBotao;

	public string proximaCena;
	public int verAds;

	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)) {
			PlayerPrefs.SetInt("VerAds",verAds);
			if (PlayerPrefs.GetInt ("SomJogoOn") == 1) {
				somBotao.Play ();
			}
			StartCoroutine (DelayAcaoBotaoBack ());
		}
	}

	private IEnumerator DelayAcaoBotaoBack() {
		yield return new WaitForSeconds(0.18f);
		SceneManager.LoadScene(proximaCena);
	}

}
