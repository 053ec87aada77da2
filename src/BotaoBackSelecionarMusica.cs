/*
 * Makes the back key act like the return button: plays the click sound when enabled, then after
 * 0.18 s calls that button's ActivateScene, which skips its ad counter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class BotaoBackSelecionarMusica : MonoBehaviour {

	public GameObject btnRetornar;
	public AudioSource somBotao;
	
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if (PlayerPrefs.GetInt ("SomJogoOn") == 1) {
				somBotao.Play ();
			}
			StartCoroutine (DelayAcaoBotaoBack ());
		}
	}
	
	private IEnumerator DelayAcaoBotaoBack() {
		yield return new WaitForSeconds(0.18f);
		btnRetornar.GetComponent<BtnCarregarNivel> ().ActivateScene ();
	}
}
