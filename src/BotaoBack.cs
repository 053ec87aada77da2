/*
 * The Escape key toggles pause. If the SomJogoOn preference is 1 it plays a click sound, then
 * after 0.18 s it either closes the menu, re-enables the pause button and unpauses, or opens the
 * menu and pauses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BotaoBack : MonoBehaviour
{
    public string nivelAcarregar;

    public GameObject btnPausaJogo;

    public GameObject menuPausa;

    public AudioSource somBotao;

    private void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) == true)
        {
            if (PlayerPrefs.GetInt("SomJogoOn") == 1)
                somBotao.Play();

            StartCoroutine(DelayAcaoBotaoBack());

        }
    }


    IEnumerator DelayAcaoBotaoBack() {

        yield return new WaitForSeconds(0.18f);
        // The pause state is read after the delay, not when the key is pressed.
        if (EstadoJogo.instance.jogoPausado)
        {
            // PausaBtnJogo makes this button non-interactable when it pauses, so unpausing here
            // turns it back on.
            btnPausaJogo.GetComponent<Button>().interactable = true;
            menuPausa.SetActive(false);
            EstadoJogo.instance.DespausarJogo();
        }
        else
        {
            menuPausa.SetActive(true);
            EstadoJogo.instance.PausarJogo();
        }

    }

}
