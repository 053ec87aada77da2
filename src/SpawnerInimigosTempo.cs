using UnityEngine;

public partial class SpawnerInimigos
{
    /// <summary>
    /// Segundos até ao spawn seguinte: mais curtos quanto mais alta a música, pelos mesmos
    /// níveis que a velocidade dos inimigos. A cor e a vida iniciais ficam como vêm.
    /// </summary>
    private float DeterminaTempoEVida(float nivel, int tipo, ref Color cor, ref float vida)
    {
        if (nivel < 0.18f) {
            return Constantes.TEMPO_SPAWN_LENTO;
        } else if (nivel < 0.24f) {
            return Constantes.TEMPO_SPAWN_MEDIO;
        } else if (nivel < 0.3f) {
            return Constantes.TEMPO_SPAWN_RAPIDO;
        } else if (nivel < 0.35f) {
            return Constantes.TEMPO_SPAWN_MT_RAPIDO;
        } else {
            return Constantes.TEMPO_SPAWN_ULTRA_RAPIDO;
        }
    }
}
