/*
 * Starts loading the next scene in the background as soon as the menu opens but holds its
 * activation; a click plays the sound and 0.17 s later allows activation, so the switch is
 * immediate if loading has finished.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayBtnMenuInicial : MonoBehaviour {

	public string proximoNivel;
	private AudioSource efeitoSom;
	private AsyncOperation async;

	void Start () {
		efeitoSom = GetComponentInChildren<AudioSource> ();
		gameObject.GetComponent<Button> ().onClick.AddListener (CarregarListaMusicasScene);
		StartCoroutine (PreLoadLoading ());
	}
	
	void CarregarListaMusicasScene () {
		efeitoSom.Play ();
		StartCoroutine (DelaySceneLoad ());
	}
	
	IEnumerator DelaySceneLoad() {
		yield return new WaitForSeconds(0.17f);
		ActivateScene ();
	}

	IEnumerator PreLoadLoading () {

		// Start loading the Scene asynchronously
		async = SceneManager.LoadSceneAsync (proximoNivel);
		async.allowSceneActivation = false;
		
		yield return async;
		
	}
	
	public void ActivateScene () {
		async.allowSceneActivation = true;
	}
}
