/*
 * Clicking the button pauses the game, opens the pause menu and disables the button; BotaoBack's
 * unpause makes it clickable again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausaBtnJogo : MonoBehaviour
{
    public GameObject menuPausa;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(PausarJogo);    
    }

    public void PausarJogo() {
        EstadoJogo.instance.PausarJogo();
        menuPausa.SetActive(true);
        GetComponent<Button>().interactable = false;
    }

}
