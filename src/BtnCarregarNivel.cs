/*
 * Loads the named scene when its button is clicked, after the click sound and a 0.18 s delay, and
 * records in PlayerPrefs whether the next scene should show an ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BtnCarregarNivel : MonoBehaviour {

	public string nivelAcarregar;

	public AudioSource btnSom;
	private AudioSource efeitoSom;

	public int verAds;

	void Start () {
		gameObject.GetComponent<Button> ().onClick.AddListener (CarregarListaMusicasScene);
	}

	void CarregarListaMusicasScene () {
		if (PlayerPrefs.GetInt ("SomJogoOn") == 1) {
			btnSom.Play ();
		}
		StartCoroutine (DelaySceneLoad ());
	}
	
	IEnumerator DelaySceneLoad() {
		PlayerPrefs.SetInt ("VerAds", verAds);
		if (verAds == 0) {
			VerADContador ();
		}
		yield return new WaitForSeconds(0.18f);
		ActivateScene ();
	}
	
	public void ActivateScene () {
		SceneManager.LoadScene (nivelAcarregar);
	}

	/// <summary>
	/// With verAds 0 the counter drops on each load; below 0 it forces an ad and restarts at 6, so
	/// an unset counter (read as 0, becoming -1) forces one on the first load.
	/// </summary>
	void VerADContador (){
		int contador = PlayerPrefs.GetInt ("VerAdsContador");
		contador--;
		PlayerPrefs.SetInt ("VerAdsContador", contador);
		if (contador < 0) {
			PlayerPrefs.SetInt ("VerAds", 1);
			PlayerPrefs.SetInt ("VerAdsContador", 6);
		}
	}
}
