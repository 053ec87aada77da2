/*
 * Leaves the paused game: on click it waits 0.18 s and then loads the scene named in proximoNivel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SairPausaBtn : MonoBehaviour {
	
	public string proximoNivel;

	void Start (){
		gameObject.GetComponent<Button> ().onClick.AddListener (CarregarListaMusicasScene);
	}

	void CarregarListaMusicasScene () {
		StartCoroutine (DelaySceneLoad ());
	}
	
	IEnumerator DelaySceneLoad() {
		yield return new WaitForSeconds(0.18f);
		SceneManager.LoadScene (proximoNivel);
	}
}
