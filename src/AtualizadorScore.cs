/*
 * Keeps the player's score plus a displayed number that counts toward it on each unpaused frame.
 * Gains turn the text green and grow the font; losses turn it red and shrink the font. Callers
 * change the real score at once through adicionarPontos or diminuirPontos, which only set a flag;
 * Update then runs the matching animation. The loss animation takes priority over the gain
 * animation. CalculaMedalha grades the final score against an accumulated maximum. Start zeroes
 * every counter, so scores added before Start are lost.
 */
using UnityEngine;
using UnityEngine.UI;

public class AtualizadorScore : MonoBehaviour
{
    private Text scoreTexto;

    //Font size animation
    private int tamanhoFonteInicial;

    //Color time
    private int framesTempoVerm;

    public int pontuacao;
    private int pontuacaoDisplay;
    public int pontuacaoMaxima;

    //Subtração
    private bool diminuir;

    //Adição
    private bool aumentar;

    private Color corDiminuir;
    private Color corAumentar;
    private Color corNormal;

    /// <summary>
    /// velocidadeIncremento is how far the displayed number moves per frame, and it is kept between
    /// frames and between animations; velocidadeAnim is how many font-size points the text grows or
    /// shrinks per frame.
    /// </summary>
    private int velocidadeIncremento = 5, velocidadeAnim = 6;


    // Start is called before the first frame update
    void Start()
    {
        scoreTexto = GetComponent<Text>();

        // The base font size is read once; the gain animation aims at base+12 and the loss
        // animation at base-12.
        tamanhoFonteInicial = scoreTexto.fontSize;

        pontuacao = 0;
        pontuacaoDisplay = 0;
        pontuacaoMaxima = 0;

        diminuir = false;
        corDiminuir = new Color(1, 0, 0); //Vermelho
        aumentar = false;
        corAumentar = new Color(0, 1, 0); //Verde
        corNormal = new Color(1, 1, 1);   //Branco

        framesTempoVerm = 0;
    }

    // Update is called once per frame
    void Update()
    {

        if (!EstadoJogo.instance.jogoPausado)
        {

            // After 20 frames the red loss animation stops: the display takes the score and the font
            // size is restored.
            if (framesTempoVerm == 20)
            {
                diminuir = false;
                pontuacaoDisplay = pontuacao;
                framesTempoVerm = 0;
                scoreTexto.fontSize = tamanhoFonteInicial;
            }

            if (diminuir)
            {
                scoreTexto.color = corDiminuir;

                diminuirScoreAnim();
            }
            else if (aumentar)
            {
                scoreTexto.color = corAumentar;

                aumentarScoreAnim();
            }
            else
            {
                scoreTexto.color = corNormal;
            }


            // The counter only advances while the loss animation runs; the 20-frame check at the
            // top of the next Update reads it.
            if (diminuir)
            {
                framesTempoVerm++;
            }

            // The text is rewritten on every unpaused frame, even when nothing changed.
            scoreTexto.text = pontuacaoDisplay + "";

        }

    }

    void aumentarScoreAnim()
    {
        if (pontuacaoDisplay != pontuacao)
        {

            // Steps of 6 from the base reach base+12 exactly, so the != test stops the growth;
            // with base 30 the sizes are 36, then 42, then no further change.
            if (scoreTexto.fontSize != (tamanhoFonteInicial + 12))
                scoreTexto.fontSize += velocidadeAnim;

            if (pontuacaoDisplay < pontuacao)
            {
                // The step is picked from the gap, for example score 120 with display 0: it takes
                // steps of 50 to 50 and 100, then steps of 5 to 105, 110 and 115, then the clamp
                // gives 120.
                if (pontuacaoDisplay < (pontuacao - 50))
                {
                    velocidadeIncremento = 50;
                }
                else if (pontuacaoDisplay < (pontuacao - 10))
                {
                    velocidadeIncremento = 5;
                }


                pontuacaoDisplay += velocidadeIncremento;

                if (pontuacaoDisplay > pontuacao)
                    pontuacaoDisplay = pontuacao;

            }
            else
            {
                pontuacaoDisplay -= velocidadeIncremento;
            }
        }
        else
        {
            // Once the display has caught up, the font shrinks back by 6 per frame, and the gain
            // flag clears only when the font is back at the base size.
            if (scoreTexto.fontSize != tamanhoFonteInicial)
                scoreTexto.fontSize -= velocidadeAnim;
            else
                aumentar = false;

        }
    }
    void diminuirScoreAnim()
    {
        // A loss counts in steps of 10, clamped at the score. The step stays at 10 for the next gain
        // that starts within 10 points.
        velocidadeIncremento = 10;
        if (pontuacaoDisplay != pontuacao)
        {
            // This mirrors the gain animation: the font shrinks toward base-12 in steps of 6.
            if (scoreTexto.fontSize != (tamanhoFonteInicial - 12))
                scoreTexto.fontSize -= velocidadeAnim;

            if (pontuacaoDisplay < pontuacao)
            {
                pontuacaoDisplay += velocidadeIncremento;
                if (pontuacaoDisplay > pontuacao)
                    pontuacaoDisplay = pontuacao;
            }
            else
            {
                pontuacaoDisplay -= velocidadeIncremento;
                if (pontuacaoDisplay < pontuacao)
                    pontuacaoDisplay = pontuacao;
            }
        }
        else
        {

            // Once the display matches, the font grows back to the base size and the loss state
            // resets; if 20 frames pass first, the cutoff in Update ends it instead.
            if (scoreTexto.fontSize != tamanhoFonteInicial)
                scoreTexto.fontSize += velocidadeAnim;
            else
            {
                diminuir = false;
                framesTempoVerm = 0;
            }
        }
    }

    public void adicionarPontos(int pontos)
    {
        pontuacao += pontos;

        aumentar = true;
    }

    public void diminuirPontos(int pontos)
    {
        // There is no floor, so the score can drop below zero.
        pontuacao -= pontos;

        diminuir = true;
    }

    public void atualizaPontosMax(int pontos)
    {
        // The maximum only grows through this call; only Start resets it.
        pontuacaoMaxima += pontos;
    }

    public int CalculaMedalha()
    {
        // With a maximum of 200, a score above 170 gives 3 and a score above 100 gives 2. With a
        // maximum of 0, any positive score gives 3 and zero or a negative score gives 1.
        if (pontuacao > (pontuacaoMaxima * 0.85f))
        {
            return 3;
        }
        else if (pontuacao > (pontuacaoMaxima * 0.50f))
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }

}
