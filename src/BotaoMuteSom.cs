/*
 * Toggles game sound effects when either the ON or OFF button is clicked, keeping the OpcoesJogo
 * flag and the SomJogoOn preference in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotaoMuteSom : MonoBehaviour {

    public GameObject opcoesJogo;

    public GameObject btnSomOn;
    public GameObject btnSomOFF;

    // Use this for initialization
    void Start () {
        // Both buttons share one handler; the current flag, not which button was pressed, decides
        // the new state.
        btnSomOn.GetComponent<Button>().onClick.AddListener(ToogleSom);
        btnSomOFF.GetComponent<Button>().onClick.AddListener(ToogleSom);
    }

    void ToogleSom() {

        if (opcoesJogo.GetComponent<OpcoesJogo>().somJogoOn) {
            // MudaBotaoSomJogo swaps the buttons based on the old flag, so it must run before the
            // flag is flipped.
            opcoesJogo.GetComponent<OpcoesJogo>().MudaBotaoSomJogo();
            opcoesJogo.GetComponent<OpcoesJogo>().somJogoOn = false;

            PlayerPrefs.SetInt("SomJogoOn", 0);

        }
        else {
            opcoesJogo.GetComponent<OpcoesJogo>().MudaBotaoSomJogo();
            opcoesJogo.GetComponent<OpcoesJogo>().somJogoOn = true;

            PlayerPrefs.SetInt("SomJogoOn", 1);
        }

    }
}
