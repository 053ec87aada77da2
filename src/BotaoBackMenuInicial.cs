using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BotaoBackMenuInicial : MonoBehaviour {

    public GameObject menuSair;
	public AudioSource somBotao;
	
	// Update is called once per frame
	void Update () {
        //estado ANDROID - BACK BUTTON || estado PC - ESC BUTTON
        if (Input.GetKeyDown(KeyCode.Escape)) {

			//som só de for para som ON
			if (PlayerPrefs.GetInt("SomJogoOn") == 1) { 
				somBotao.Play();
			}

            // Each press starts its own delayed open, so the sound can play before the exit dialog
            // appears.
            StartCoroutine(DelayAcaoBotaoBack());
        }
    }

    /// <summary>
    /// Shows the exit dialog after 0.18 s.
    /// </summary>
    IEnumerator DelayAcaoBotaoBack() {

        yield return new WaitForSeconds(0.18f);

        menuSair.SetActive(true);

    }

}
