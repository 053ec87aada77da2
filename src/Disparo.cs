using UnityEngine;

/// <summary>
/// Classe que controla os disparos da nave.
/// </summary>
public class Disparo : MonoBehaviour {

    public GameObject disparoBass; //disparo da banda de frequência do baixo
    private int tempoSemReacaoBass; //contador de tempo do disparo baixo
    private bool incrementaBass; //flag para ativar o contador de tempo do disparo baixo
    public GameObject disparo2; //disparo da banda de frequência da 3 e 4
    private int tempoSemReacaoBala2;//contador de tempo do disparo 3 e 4
    private bool incrementaBala2;//flag para ativar o contador de tempo do disparo 3 e 4
    public GameObject disparo3;//disparo da banda de frequência da 5 e 6
    private int tempoSemReacaoBala3;//contador de tempo do disparo 5 e 6
    private bool incrementaBala3;//flag para ativar o contador de tempo do disparo 5 e 6
    public GameObject disparo4;//disparo da banda de frequência da 7 e 8
    private int tempoSemReacaoBala4;//contador de tempo do disparo 7 e 8
    private bool incrementaBala4;//flag para ativar o contador de tempo do disparo 7 e 8

    /// <summary>
    /// Valor mínimo para poder o jogador atirar.
    /// </summary>
    public float dispararValormin;

    /// <summary>
    /// Função que atira de acordo com a frequência da música.
    /// </summary>
    void Update() {

        // All four weapons share one pattern. Each fires when its counter is zero and either of
        // its two bands exceeds dispararValormin, then its counter runs until it passes its
        // constant.
        if (!EstadoJogo.instance.jogoPausado)
        {
            if (tempoSemReacaoBass == 0)
            {
                if (AudioEngine.audioBand[0] > dispararValormin || AudioEngine.audioBand[1] > dispararValormin)
                {
                    // The sum of both bands decides between the stronger and the weaker shot.
                    DispararBass(AudioEngine.audioBand[0] + AudioEngine.audioBand[1]);
                    incrementaBass = true;
                }
            }

            if (incrementaBass) {
                // Counting starts on the firing frame, so a weapon fires at most once every
                // constant + 1 frames; with a constant of 10, shots come 11 frames apart.
                tempoSemReacaoBass++;
            }

            // Resetting to zero re-arms the weapon for the next frame. The cooldown is counted in
            // frames, so the firing rate depends on frame rate.
            if (tempoSemReacaoBass > Constantes.BALA_SEM_DISPARAR_INC_BALA1) {
                tempoSemReacaoBass = 0;
                incrementaBass = false;
            }

            if (tempoSemReacaoBala2 == 0)
            {
                if (AudioEngine.audioBand[2] > dispararValormin || AudioEngine.audioBand[3] > dispararValormin)
                {
                    DispararBala2(AudioEngine.audioBand[2] + AudioEngine.audioBand[3]);
                    incrementaBala2 = true;
                }
            }

            if (incrementaBala2)
            {
                tempoSemReacaoBala2++;
            }

            if (tempoSemReacaoBala2 > Constantes.BALA_SEM_DISPARAR_INC_BALA2)
            {
                tempoSemReacaoBala2 = 0;
                incrementaBala2 = false;
            }

            if (tempoSemReacaoBala3 == 0)
            {
                if (AudioEngine.audioBand[4] > dispararValormin || AudioEngine.audioBand[5] > dispararValormin)
                {
                    DispararBala3(AudioEngine.audioBand[4] + AudioEngine.audioBand[5]);
                    incrementaBala3 = true;
                }
            }

            if (incrementaBala3)
            {
                tempoSemReacaoBala3++;
            }

            if (tempoSemReacaoBala3 > Constantes.BALA_SEM_DISPARAR_INC_BALA3)
            {
                tempoSemReacaoBala3 = 0;
                incrementaBala3 = false;
            }

            if (tempoSemReacaoBala4 == 0)
            {
                if (AudioEngine.audioBand[6] > dispararValormin || AudioEngine.audioBand[7] > dispararValormin)
                {
                    DispararBala4(AudioEngine.audioBand[6] + AudioEngine.audioBand[7]);
                    incrementaBala4 = true;
                }
            }

            if (incrementaBala4)
            {
                tempoSemReacaoBala4++;
            }

            if (tempoSemReacaoBala4 > Constantes.BALA_SEM_DISPARAR_INC_BALA4)
            {
                tempoSemReacaoBala4 = 0;
                incrementaBala4 = false;
            }
        }

	}

    private void DispararBass(float forca) {

        // z is forced to 0 whatever the ship's z is.
        Vector3 pos = new Vector3(transform.position.x, transform.position.y, 0);

        // Above 1.1 for the two bands summed, the stronger bullet with the higher damage constant
        // is spawned.
        if (forca > 1.1f)
        {
            PoolManager.instance.Spawn_Bala(1, pos, Constantes.DANO_BALA_2, 2, new Color(0.0f, 0.6f, 1.0f));
        }
        else {
            PoolManager.instance.Spawn_Bala(1, pos, Constantes.DANO_BALA_1, 1, new Color(0.0f, 1.0f, 1.0f));
        }

    }

    private void DispararBala2(float forca) {

        // Two bullets are placed 0.07 to each side of the ship, 0.14 apart.
        Vector3 posDir = new Vector3(transform.position.x - 0.07f, transform.position.y, 0);
        Vector3 posEsq = new Vector3(transform.position.x + 0.07f, transform.position.y, 0);
        if (forca > 1.1f)
        {
            PoolManager.instance.Spawn_Bala(2, posDir, Constantes.DANO_BALA_4, 4, new Color(1.0f, 0.65f, 0.0f));
            PoolManager.instance.Spawn_Bala(2, posEsq, Constantes.DANO_BALA_4, 4, new Color(1.0f, 0.65f, 0.0f));
        }
        else {
            PoolManager.instance.Spawn_Bala(2, posDir, Constantes.DANO_BALA_3, 3, new Color(1.0f, 0.914f, 0.298f));
            PoolManager.instance.Spawn_Bala(2, posEsq, Constantes.DANO_BALA_3, 3, new Color(1.0f, 0.914f, 0.298f));
        }

    }

    private void DispararBala3(float forca) {

        // This pair is spread wider, 0.3 to each side, 0.6 apart.
        Vector3 posDir = new Vector3(transform.position.x - 0.3f, transform.position.y, 0);
        Vector3 posEsq = new Vector3(transform.position.x + 0.3f, transform.position.y, 0);
        if (forca > 1.1f)
        {
            PoolManager.instance.Spawn_Bala(3, posDir, Constantes.DANO_BALA_6, 6, new Color(0.0f, 1.0f, 0.0f));
            PoolManager.instance.Spawn_Bala(3, posEsq, Constantes.DANO_BALA_6, 6, new Color(0.0f, 1.0f, 0.0f));
        }
        else {
            PoolManager.instance.Spawn_Bala(3, posDir, Constantes.DANO_BALA_5, 5, new Color(0.843f, 1.0f, 0.78f));
            PoolManager.instance.Spawn_Bala(3, posEsq, Constantes.DANO_BALA_5, 5, new Color(0.843f, 1.0f, 0.78f));
        }

    }

    private void DispararBala4(float forca) {

        Vector3 pos = new Vector3(transform.position.x, transform.position.y, 0);
        if (forca > 1.1f)
        {
            PoolManager.instance.Spawn_Bala(4, pos, Constantes.DANO_BALA_8, 8, new Color(1.0f, 1.0f, 0.0f));
        }
        else {
            PoolManager.instance.Spawn_Bala(4, pos, Constantes.DANO_BALA_7, 7, new Color(0.988f, 1.0f, 0.792f));
        }

    }



}
