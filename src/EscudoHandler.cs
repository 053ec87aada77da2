/*
 * Runs a shield power's charge meter, shown as the fill amount of the button image. Awake hides
 * the button when the PoderesEscudo preference is 0. The charge estado, from 0 to 1, rises while
 * recharging and falls while the shield is up. Update changes the charge only when the game is not
 * paused. LateUpdate clamps it and redraws the meter; at 0 it turns the shield off and starts
 * recharging, and at 1 it stops recharging.
 */
using UnityEngine;
using UnityEngine.UI;

public class EscudoHandler : MonoBehaviour
{
    public Color corFinal;

    public GameObject poderEscudo;

    private float estado;

    private Image imgBotao;

    private bool recarregar, descarregar;

    private void Awake()
    {
        if (PlayerPrefs.GetInt("PoderesEscudo") == 0)
        {
            this.gameObject.SetActive(false);
        }
    }

    void Start()
    {
        imgBotao = GetComponent<Image>();
        estado = 0;
        imgBotao.fillAmount = 0;
        recarregar = false;
    }

    void Update()
    {
        if (!EstadoJogo.instance.jogoPausado)
        {
            AtualizaEstado();
        }
    }

    /// <summary>
    /// This runs even while the game is paused, so the meter still redraws and clamps.
    /// </summary>
    private void LateUpdate()
    {
        AtualizaBotao();
    }

    private void AtualizaEstado()
    {
        if (recarregar)
        {
            // Charging from empty to full takes 30 seconds of unpaused frame time.
            estado += (Time.deltaTime / 30f);
        }
        else if (descarregar)
        {
            // A full shield drains to empty in 15 seconds.
            estado -= (Time.deltaTime / 15f);
        }
    }

    private void AtualizaBotao()
    {
        if (estado >= 1.0f)
        {
            estado = 1.0f;
            imgBotao.fillAmount = 1;
            imgBotao.color = corFinal;
            recarregar = false;
        }
        else if (estado <= 0.0f)
        {
            // This branch also runs on the first frame, because Start leaves estado at 0 with
            // recharging off; so charging begins here.
            estado = 0.0f;
            imgBotao.fillAmount = 0;
            imgBotao.color = new Color(1, 1, 1);
            DesativarEscudo();
            descarregar = false;
            recarregar = true;
        }
        else
        {
            imgBotao.fillAmount = estado;
        }


    }

    public void AtivarEscudo()
    {
        // The shield only works at full charge. It is placed on the chosen ship, and the ship's
        // EdgeCollider2D is turned off until DesativarEscudo turns it on again.
        if (estado >= 1.0f)
        {
            poderEscudo.transform.position = EstadoJogo.instance.naveEscolhida.transform.position;
            poderEscudo.SetActive(true);

            EstadoJogo.instance.naveEscolhida.GetComponent<EdgeCollider2D>().enabled = false;


            descarregar = true;
            recarregar = false;
        }
    }

    public void DesativarEscudo()
    {
        poderEscudo.SetActive(false);
        EstadoJogo.instance.naveEscolhida.GetComponent<EdgeCollider2D>().enabled = true;
    }

    public void SerAtingido()
    {
        if (recarregar)
        {
            // A hit only costs charge while recharging, 0.35 of the meter per hit. If the charge
            // drops below 0, the next LateUpdate clamps it and restarts the charge.
            estado -= 0.35f;
        }
    }




}
