using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Charges the double damage power from destroyed ships and drains it while active. estado runs
/// from 0 to 1 and drives the button fill.
/// </summary>
public class DanoDuploHandler : MonoBehaviour {

    public Color corBtnFinal;

    private float estado; //valor do estado do poder

    private Image imgBotao;

    private bool recarregar;
    private bool descarregar;

	void Awake () {
		// A missing key reads as 0, so the button stays off until PoderesDanoDuplo is set; a
		// disabled object runs no Start or Update.
		if (PlayerPrefs.GetInt("PoderesDanoDuplo") == 0) {
            gameObject.SetActive(false);
        }
	}
	
	void Start () {
        imgBotao = GetComponent<Image>();
        estado = 0;
        imgBotao.fillAmount = 0;
        // recarregar ends false here; the first LateUpdate sees estado 0 and turns charging on.
        recarregar = false;
	}
	
	void Update () {
        if(!EstadoJogo.instance.jogoPausado)
        AtualizaEstado();
    }

    void LateUpdate()
    {
        // This runs even while paused, since only Update checks the pause flag.
        AtualizaBotao();
    }


    private void AtualizaEstado() //atualiza o estado da recarga do poder
    {
        if (descarregar)
        {
            // It drains 1/15 per second, so a full charge lasts 15 seconds of unpaused play.
            estado -= Time.deltaTime/15;
        }
    }

    private void AtualizaBotao() //atualiza a imagem que represeta o estado atual do poder
    {
        if (estado >= 1.0f)
        {
            estado = 1.0f;
            imgBotao.fillAmount = 1;
            imgBotao.color = corBtnFinal;
            // A full bar stops charging until it is used and drained back to 0.
            recarregar = false;
        }
        else if (estado <= 0.0f)
        {
            estado = 0;
            imgBotao.fillAmount = 0;
            imgBotao.color = new Color(1,1,1);
            // At 0 this also turns the power off, on every frame the bar stays empty.
            DesativarDanoDuplo();
            descarregar = false;
            recarregar = true;
        }
        else
        {
            imgBotao.fillAmount = estado;
        }
    }

    public void AtivarDanoDuplo() //ativa o dano duplo caso esteja carregado, caso contrário não faz nada.
    {
        if (estado >= 1.0f)
        {
                EstadoJogo.instance.isPoderDanoDuploAtivo = true;
                descarregar = true;
                recarregar = false;
        }
    }

    public void DesativarDanoDuplo() 
    {
        EstadoJogo.instance.isPoderDanoDuploAtivo = false;
    }

    public void DestruirNave() //método que faz com que o poder ganhe carga
    {
        if (recarregar && !descarregar)
        {
            //isso acontece a cada nave destruída, se o script está em modo de recarga.
            estado += 0.015f; //cerca de 67 naves para encher o poder
        }
    }

}
