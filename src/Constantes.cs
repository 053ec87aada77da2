/// <summary>
/// Valores de afinação do jogo. EstadoJogo escolhe-os pela dificuldade no início de cada ronda;
/// até lá valem os de Normal. Velocidades em unidades por frame (o ecrã tem 10 de
/// altura), tempos de disparo em frames, tempos de spawn em segundos.
/// </summary>
public static class Constantes {

    /// <summary>
    /// Applies every Normal setter when the class is first used, so all values are set before any
    /// difficulty is chosen.
    /// </summary>
    static Constantes() {
        SetVelocidadeInimigos_Normal();
        SetTempoSpawn_Normal();
        SetDimensoesInimigos_Normal();
        SetDanoBalas_Normal();
        SetVelocidadeBalas_Normal();
        SetDisparo_IncAjuste_Normal();
        SetVidaMinimaInimigo_Normal();
    }

    /// <summary>
    /// Enemy speeds in units per frame. At 0.03 an enemy crosses the 10-unit screen in about 333
    /// frames, roughly 5.6 seconds at the host's 60 frames a second.
    /// </summary>
    public static float VELOCIDADE_INIMIGO_MIN;
    public static float VELOCIDADE_INIMIGO_MED;
    public static float VELOCIDADE_RAPIDA;
    public static float VELOCIDADE_INIMIGO_MT_RAPIDA;
    public static float VELOCIDADE_INIMIGO_ULTRA_RAPIDA;

    /// <summary>
    /// Spawn intervals in seconds. SpawnerInimigos picks one by music level, from LENTO below 0.18
    /// to ULTRA_RAPIDO at 0.35 or more.
    /// </summary>
    public static float TEMPO_SPAWN_LENTO;
    public static float TEMPO_SPAWN_MEDIO;
    public static float TEMPO_SPAWN_RAPIDO;
    public static float TEMPO_SPAWN_MT_RAPIDO;
    public static float TEMPO_SPAWN_ULTRA_RAPIDO;

    /// <summary>
    /// Lower and upper bounds for an enemy's scale.
    /// </summary>
    public static float LIMITE_MINIMO_SCALE_INIMIGO;
    public static float LIMITE_MAXIMO_SCALE_INIMIGO;

    /// <summary>
    /// Eight damage values. A bullet carrying 0.35 adds (int)(50 * 0.35) = 17 to the maximum score
    /// through MoveBala.atualizaPontosMax.
    /// </summary>
    public static float DANO_BALA_1;
    public static float DANO_BALA_2;
    public static float DANO_BALA_3;
    public static float DANO_BALA_4;
    public static float DANO_BALA_5;
    public static float DANO_BALA_6;
    public static float DANO_BALA_7;
    public static float DANO_BALA_8;

    /// <summary>
    /// Added to a bullet's y on every unpaused frame. At 0.2, a bullet from y = -4 passes 5.5 after
    /// 48 frames.
    /// </summary>
    public static float VELOCIDADE_BALAS;

    /// <summary>
    /// Frame counts, one per bullet kind, rising from BALA1 to BALA4.
    /// </summary>
    public static int BALA_SEM_DISPARAR_INC_BALA1;
    public static int BALA_SEM_DISPARAR_INC_BALA2;
    public static int BALA_SEM_DISPARAR_INC_BALA3;
    public static int BALA_SEM_DISPARAR_INC_BALA4;

    public static float VIDA_MINIMA_INIMIGO;

    public static void SetVelocidadeInimigos_Normal() {
        VELOCIDADE_INIMIGO_MIN = 0.03f;
        VELOCIDADE_INIMIGO_MED = 0.04f;
        VELOCIDADE_RAPIDA = 0.05f;
        VELOCIDADE_INIMIGO_MT_RAPIDA = 0.065f;
        VELOCIDADE_INIMIGO_ULTRA_RAPIDA = 0.08f;
    }

    /// <summary>
    /// Intenso raises each enemy speed, for example MIN from 0.03 to 0.04.
    /// </summary>
    public static void SetVelocidadeInimigos_Intenso() {
        VELOCIDADE_INIMIGO_MIN = 0.04f;
        VELOCIDADE_INIMIGO_MED = 0.055f;
        VELOCIDADE_RAPIDA = 0.07f;
        VELOCIDADE_INIMIGO_MT_RAPIDA = 0.085f;
        VELOCIDADE_INIMIGO_ULTRA_RAPIDA = 0.1f;
    }

    public static void SetTempoSpawn_Normal() {
        TEMPO_SPAWN_LENTO = 1.2f;
        TEMPO_SPAWN_MEDIO = 0.9f;
        TEMPO_SPAWN_RAPIDO = 0.7f;
        TEMPO_SPAWN_MT_RAPIDO = 0.55f;
        TEMPO_SPAWN_ULTRA_RAPIDO = 0.4f;
    }

    /// <summary>
    /// Intenso shortens every interval, for example LENTO from 1.2 to 0.9 seconds.
    /// </summary>
    public static void SetTempoSpawn_Intenso() {
        TEMPO_SPAWN_LENTO = 0.9f;
        TEMPO_SPAWN_MEDIO = 0.7f;
        TEMPO_SPAWN_RAPIDO = 0.5f;
        TEMPO_SPAWN_MT_RAPIDO = 0.4f;
        TEMPO_SPAWN_ULTRA_RAPIDO = 0.3f;
    }

    public static void SetDimensoesInimigos_Normal() {
        LIMITE_MINIMO_SCALE_INIMIGO = 0.5f;
        LIMITE_MAXIMO_SCALE_INIMIGO = 0.8f;
    }

    /// <summary>
    /// Intenso makes enemies smaller, with scales 0.4 to 0.65 instead of 0.5 to 0.8.
    /// </summary>
    public static void SetDimensoesInimigos_Intenso() {
        LIMITE_MINIMO_SCALE_INIMIGO = 0.4f;
        LIMITE_MAXIMO_SCALE_INIMIGO = 0.65f;
    }

    public static void SetDanoBalas_Normal() {
        DANO_BALA_1 = 0.2f;
        DANO_BALA_2 = 0.35f;
        DANO_BALA_3 = 0.1f;
        DANO_BALA_4 = 0.18f;
        DANO_BALA_5 = 0.12f;
        DANO_BALA_6 = 0.2f;
        DANO_BALA_7 = 0.15f;
        DANO_BALA_8 = 0.25f;
    }

    /// <summary>
    /// Intenso gives each bullet four fifths of its Normal damage, for example 0.2 becomes 0.16.
    /// </summary>
    public static void SetDanoBalas_Intenso() {
        DANO_BALA_1 = 0.16f;
        DANO_BALA_2 = 0.28f;
        DANO_BALA_3 = 0.08f;
        DANO_BALA_4 = 0.14f;
        DANO_BALA_5 = 0.1f;
        DANO_BALA_6 = 0.16f;
        DANO_BALA_7 = 0.12f;
        DANO_BALA_8 = 0.2f;
    }

    public static void SetVelocidadeBalas_Normal() {
        VELOCIDADE_BALAS = 0.2f;
    }

    public static void SetVelocidadeBalas_Intenso() {
        // Intenso bullets are slower, at 0.17 instead of 0.2.
        VELOCIDADE_BALAS = 0.17f;
    }

    public static void SetDisparo_IncAjuste_Normal() {
        BALA_SEM_DISPARAR_INC_BALA1 = 12;
        BALA_SEM_DISPARAR_INC_BALA2 = 16;
        BALA_SEM_DISPARAR_INC_BALA3 = 20;
        BALA_SEM_DISPARAR_INC_BALA4 = 24;
    }

    /// <summary>
    /// Intenso raises each count by a quarter, for example 12 becomes 15.
    /// </summary>
    public static void SetDisparo_IncAjuste_Intenso() {
        BALA_SEM_DISPARAR_INC_BALA1 = 15;
        BALA_SEM_DISPARAR_INC_BALA2 = 20;
        BALA_SEM_DISPARAR_INC_BALA3 = 25;
        BALA_SEM_DISPARAR_INC_BALA4 = 30;
    }

    public static void SetVidaMinimaInimigo_Normal() {
        VIDA_MINIMA_INIMIGO = 0.1f;
    }

    public static void SetVidaMinimaInimigo_Intenso() {
        // Intenso halves the Normal minimum, from 0.1 to 0.05.
        VIDA_MINIMA_INIMIGO = 0.05f;
    }
}
