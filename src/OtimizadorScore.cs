using UnityEngine;

/// <summary>
/// Classe que otimiza o score maruje para ele não aparecer quando for cortado pelo scroll.
/// </summary>
public class OtimizadorScore : MonoBehaviour {
    /// <summary>
    /// Número de botões existentes dentro do score maruje.
    /// </summary>
    private int numBotoes;
    /// <summary>
    /// Flag que diz se a tela é de pesquisa ou de score.
    /// </summary>
    public bool pesquisa;

    /// <summary>
    /// Atualizador que habilita os botões que devem aparecer na tela a partir do scroll.
    /// </summary>
    /// <param name="val"></param>
    public void AtivaParteBotoes(float val)
    {
        // Buttons are found by name, "0" to numBotoes - 1. They are hidden by scaling to zero
        // rather than being deactivated, since GameObject.Find does not return inactive objects.
        if (!pesquisa)
        {
            // The value is inverted so that val 1 maps to the first button and 0 to the last
            // range.
            float valor = 1 - val; //recebe o valor do scroll

            if (numBotoes > 20) //se o número de botões total é maior que 20, apenas parte deles deve aparecer na tela.
            {
                // For example, 50 buttons and valor 0.5 give total 37 and indice 18, so buttons 18
                // to 34 are shown.
                int total = numBotoes - 13;
                int indice = (int)(total * valor); //cálculo que retorna o índice dos botões que devem estar visíveis.
                LimpaBotoesDepoisDoScroll(indice);
                if (indice < (numBotoes - 17)) //se o índice é menor que o numero de botões menos 17,
                                                          //aparecem os 17 botões a partir do índice.
                {
                    for (int i = 0; i < 17; i++)
                    {
                        GameObject.Find("" + (indice + i)).transform.localScale = new Vector3(1, 1, 1);
                    }
                }
                else //se não, os 20 últimos devem estar visíveis
                {
                    // Near the end the last 20 are shown, three more than the usual window of 17.
                    for (int i = (numBotoes - 20); i < numBotoes; i++)
                    {
                        GameObject.Find("" + i).transform.localScale = new Vector3(1, 1, 1);
                    }
                }
            }
            else //se não, todos os botões devem estar visíveis
            {
                for (int i = 0; i < numBotoes; i++)
                {
                    GameObject.Find("" + i).transform.localScale = new Vector3(1, 1, 1);
                }
            }
        }
    }

    /// <summary>
    /// Deixa os botões não visíveis
    /// </summary>
    public void LimpaBotoes()
    {
        if (!pesquisa)
        {
            for (int i = 0; i < numBotoes; i++)
            {
                GameObject.Find("" + i).transform.localScale = new Vector3(0, 0, 0);
            }
        }
    }

    /// <summary>
    /// Limpa os botões que não devem estar visíveis depois do scroll
    /// </summary>
    /// <param name="indice"></param>
    public void LimpaBotoesDepoisDoScroll(int indice)
    {
        //parte que desabilita os botões fora do range de visibilidade
        if (!pesquisa)
        {
            // The 20 buttons before the index and those from indice + 17 to indice + 39 are hidden.
            if (indice >= 0)
            {
                int b = 0;
                for (int i = -20; i < 0; i++)
                {
                    b = indice + i;
                    if (b < 0) { b = 0; }
                    if (b > (numBotoes - 1)) { break; }
                    GameObject.Find("" + b).transform.localScale = new Vector3(0, 0, 0);
                }
                for (int i = 17; i < 40; i++)
                {
                    b = indice + i;
                    if (b > (numBotoes - 1)) { break; }
                    GameObject.Find("" + b).transform.localScale = new Vector3(0, 0, 0);
                }
            }
        }
    }

    /// <summary>
    /// This must be called before the other methods; until then numBotoes is 0 and their loops do
    /// nothing.
    /// </summary>
    public void setNumBotoes(int num)
    {
        numBotoes = num;
    }
}
