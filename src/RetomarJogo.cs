/*
 * Resumes from the pause menu 0.18 s after a click: hides the menu, makes the pause button
 * clickable again and tells EstadoJogo to unpause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RetomarJogo : MonoBehaviour {

	public GameObject pausaMenu;
	public GameObject btnPausaJogo;

	void Start (){
		gameObject.GetComponent<Button> ().onClick.AddListener (RetomaJogo);
	}
	
	public void RetomaJogo(){
		StartCoroutine (DelayAcaoRetomaJogo ());
	}
	
	private IEnumerator DelayAcaoRetomaJogo() {
		yield return new WaitForSeconds(0.18f);
		pausaMenu.SetActive (false);
		btnPausaJogo.GetComponent<Button> ().interactable = true;
		EstadoJogo.instance.DespausarJogo ();
	}
		


}
