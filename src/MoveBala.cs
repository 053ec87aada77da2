using UnityEngine;

/// <summary>
/// Disparo da nave. Sobe enquanto o jogo não está em pausa e volta ao seu pool quando atinge um
/// inimigo ou sai do ecrã.
/// </summary>
public class MoveBala : MonoBehaviour {

    public int idBala; //pool de onde vem o disparo (1-4)
    public float danoBala;
    public int forca;

    private GameObject pontuacao;

    void Update() {
        if (!EstadoJogo.instance.jogoPausado)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + Constantes.VELOCIDADE_BALAS, transform.position.z);

            if (transform.position.y > 5.5f)
            {
                PoolManager.instance.DestroyBala(gameObject, idBala);
            }
        }
    }

    /// <summary>
    /// Soma ao máximo da pontuação o que este disparo pode ganhar se atingir: uma nave com vida 1
    /// vale 50 pontos, e o disparo tira-lhe danoBala.
    /// </summary>
    public void atualizaPontosMax() {
        if (pontuacao == null)
        {
            pontuacao = GameObject.Find("Pontuacao");
        }
        pontuacao.GetComponent<AtualizadorScore>().atualizaPontosMax((int)(50 * danoBala));
    }

    private void OnTriggerEnter2D(Collider2D inimigo) {
        if (inimigo.CompareTag("Inimigo"))
        {
            inimigo.GetComponent<MoveInimigo>().AtingeInimigo(danoBala);
            PoolManager.instance.DestroyBala(gameObject, idBala);
        }
    }

}
