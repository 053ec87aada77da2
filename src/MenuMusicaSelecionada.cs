/*
 * Drives the panel for a selected song. AtualizaMedalha shows its points and one of four medal
 * objects. Playing sets VerAds, waits briefly, destroys the persistent Musica object and loads the
 * game's loading scene. Going back hides every medal and then deactivates the panel after the same
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuMusicaSelecionada : MonoBehaviour {

    public Text nomeMusicaText;
    public Text nomeArtistaText;
    public Text duracaoMusicaText;
    public Text pontosMusicaText;

    public int pontos;
    public int medalha;

    public GameObject medalhaOuro;
    public GameObject medalhaPrata;
    public GameObject medalhaBronze;
    public GameObject semMedalha;

    // Use this for initialization
    void Start () {
		
        // The flag is set after an interstitial has been shown, so a replacement ad is requested
        // when this panel starts.
        if (PlayerPrefs.GetInt("PedirNovoInterstitialAD") == 1) {
            AdsManager.instance.PedirInterstitialAD();
        }

    }

    public void JogarMusicaSelecionada() {
        StartCoroutine(DelayAcaoJogar());
    }

    public void RetornarParaLista() {
        StartCoroutine(DelayAcaoRetornar());

        // Hiding all four medals lets the next AtualizaMedalha show exactly one.
        medalhaOuro.SetActive(false);
        medalhaPrata.SetActive(false);
        medalhaBronze.SetActive(false);
        semMedalha.SetActive(false);

    }

    IEnumerator DelayAcaoRetornar() {
        //delay
        yield return new WaitForSeconds(0.18f);
        gameObject.SetActive(false);
    }

    IEnumerator DelayAcaoJogar() {

        // VerAds is set before the delay so the loading scene's script shows an interstitial on
        // arrival.
        PlayerPrefs.SetInt("VerAds", 1);

        //delay
        yield return new WaitForSeconds(0.18f);

        //Destruir música
        Destroy(GameObject.Find("Musica"));

        //Ir para Loading do Cenario Jogo       
        SceneManager.LoadScene("Loading - Jogo"); 
               
    }

    /// <summary>
    /// pontos and medalha must be set before this call. A medal of 3, 2 or 1 picks gold, silver or
    /// bronze, and any other value shows the no-medal object.
    /// </summary>
    public void AtualizaMedalha() {

        pontosMusicaText.text = "" + pontos;

        if (medalha == 3) {
            medalhaOuro.SetActive(true);
        }
        else if (medalha == 2) {
            medalhaPrata.SetActive(true);
        }
        else if (medalha == 1) {
            medalhaBronze.SetActive(true);
        }
        else {
            semMedalha.SetActive(true);
        }
    }

}
