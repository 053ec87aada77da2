/*
 * Settings dialog for difficulty, shield and double damage, each held as a backup value and a
 * pending value. Opening the dialog loads the stored preferences into both, shows the menu and
 * syncs the visuals; the Set*Temp methods change only the pending values. Cancelling rewrites the
 * backups and saving writes the pending values, and both paths update the visuals and PlayerPrefs.
 * AbrirMenuDefinicoes must be called before any other method, because the toggle references are
 * only found there.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_Definicoes_Jogo : MonoBehaviour {

    public GameObject MenuObj;
    public Image img_DificuldadeNormal;
    public Image img_DificuldadeIntenso;
    private Toggle toogleEscudo;
    private Toggle toogleDano;

    private int backDificuldade;
    private int novaDificuldade;

    private int backEscudo;
    private int novaEscudo;

    private int backDano;
    private int novaDano;

    public void AbrirMenuDefinicoes() {

        //Reset variaveis
        backDificuldade = PlayerPrefs.GetInt("BeatMeDificuldadeJogo");
        // The pending values start equal to the stored ones, so saving without changes writes back
        // the same settings.
        novaDificuldade = backDificuldade;

        backEscudo = PlayerPrefs.GetInt("PoderesEscudo");
        novaEscudo = backEscudo;

        backDano = PlayerPrefs.GetInt("PoderesDanoDuplo");
        novaDano = backDano;

        // The menu is activated before the toggles are looked up, because GameObject.Find only
        // returns active objects.
        MenuObj.SetActive(true);

        SelecionarDificuldade_Caixa(backDificuldade);

        toogleEscudo = GameObject.Find("EscudoToggle").GetComponent<Toggle>();
        SetCaixa_Escudo(backEscudo);


        toogleDano = GameObject.Find("DanoDuploToggle").GetComponent<Toggle>();
        SetCaixa_Dano(backDano);

    }

    public void FecharMenuDefinicoes() {
        // Cancelling restores the toggles and rewrites the preferences with the values read on
        // opening, discarding any pending changes.
        SetDefinicoesFinais(backDificuldade, backEscudo, backDano);
        MenuObj.SetActive(false);
    }

    public void Guardar_e_FecharMenuDefinicoes() {

        SetDefinicoesFinais(novaDificuldade, novaEscudo, novaDano);

        MenuObj.SetActive(false);
    }

    public void SetDificuldadeTemp(int dificuldade) {
        novaDificuldade = dificuldade;
        SelecionarDificuldade_Caixa(novaDificuldade);
    }

    /// <summary>
    /// Only difficulty 1 or 2 is stored; any other value, such as 0 from a missing key, is saved as
    /// 1.
    /// </summary>
    private void SetDefinicoesFinais(int dificuldade, int escudo, int dano) {
        SelecionarDificuldade_Caixa(dificuldade);
        SetCaixa_Escudo(escudo);
        SetCaixa_Dano(dano);

        switch (dificuldade) {
            case 1:
                PlayerPrefs.SetInt("BeatMeDificuldadeJogo", 1);
                break;

            case 2:
                PlayerPrefs.SetInt("BeatMeDificuldadeJogo", 2);
                break;

            default:
                PlayerPrefs.SetInt("BeatMeDificuldadeJogo", 1);
                break;
        }

        PlayerPrefs.SetInt("PoderesEscudo", escudo);
        PlayerPrefs.SetInt("PoderesDanoDuplo", dano);
    }

    /// <summary>
    /// The selected difficulty image turns white and the other turns dark grey at 0.196; an unknown
    /// value looks like difficulty 1.
    /// </summary>
    private void SelecionarDificuldade_Caixa(int dificuldade) {
        switch (dificuldade) {
            case 1:
                img_DificuldadeNormal.color = new Color(1.0f, 1.0f, 1.0f);
                img_DificuldadeIntenso.color = new Color(0.196f, 0.196f, 0.196f);
                break;

            case 2:
                img_DificuldadeNormal.color = new Color(0.196f, 0.196f, 0.196f);
                img_DificuldadeIntenso.color = new Color(1.0f, 1.0f, 1.0f);
                break;

            default:
                img_DificuldadeNormal.color = new Color(1.0f, 1.0f, 1.0f);
                img_DificuldadeIntenso.color = new Color(0.196f, 0.196f, 0.196f);
                break;
        }
    }

    //Escudo

    public void SetEscudoTemp(bool val) {
        // Shield and double damage are stored as the ints 1 and 0 in PlayerPrefs, not as bools.
        if (val) {
            novaEscudo = 1;
        }
        else {
            novaEscudo = 0;
        }
    }

    private void SetCaixa_Escudo(int valEscudo) {
        // Any value other than 1 unchecks the toggle, so a missing preference shows as off.
        if (valEscudo == 1) {
            toogleEscudo.isOn = true;
        }
        else {
            toogleEscudo.isOn = false;
        }
    }

    //Dano duplo
    public void SetDanoTemp(bool val) {
        if (val) {
            novaDano = 1;
        }
        else {
            novaDano = 0;
        }
    }

    private void SetCaixa_Dano(int valDano) {
        if (valDano == 1) {
            toogleDano.isOn = true;
        }
        else {
            toogleDano.isOn = false;
        }
    }

}
