/*
 * Moves one pooled enemy down the screen at a speed chosen each frame from the music's average
 * loudness, and takes bullet damage. When health drops below the minimum in Constantes, the enemy
 * scores 50 points, counts a kill, hides, and is moved aside after a short delay. Otherwise its
 * color and a burst of particles show how hurt it is. An enemy that passes below the bottom limit
 * goes back to PoolManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveInimigo : MonoBehaviour
{
    public int idInimigo;
    public ParticleSystem animSerAtingido;
    private float velocidade;
    public float velocidadeMin;
    public float velocidadeMed;
    public float velocidadeRapida;
    public float velocidadeMtRapida;
    public float velocidadeUltraRapida;

    private Rigidbody2D rigidBody;

    private SpriteRenderer spriteRenderer;
    private GameObject pontuacao;
    private float vidaInimigo;
    private Collider2D meuCollider;

    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        meuCollider = GetComponent<Collider2D>();
        pontuacao = GameObject.Find("Pontuacao");
        SetVelocidade();
    }

    private void Update()
    {
        if (!EstadoJogo.instance.jogoPausado)
        {
            AtualizaVelocidade();
            // The step is a fixed distance per frame and is not scaled by frame time.
            rigidBody.MovePosition(new Vector2(transform.position.x, (transform.position.y - velocidade)));

            if (transform.position.y < -5.8f)
            {
                // idInimigo tells the pool which enemy type is being returned.
                PoolManager.instance.DestroyInimigo(this.gameObject, idInimigo);
            }
        }
    }

    private void AtualizaVelocidade()
    {
        float amplitudeMedia = AudioEngine.instance.GetAmplitudeMedia();

        // Same thresholds as the camera zoom except 0.21 and 0.27: louder music gives faster
        // enemies.
        if (amplitudeMedia < 0.18f) {
            velocidade = velocidadeMin; 
        } else if(amplitudeMedia < 0.24f) { 
            velocidade = velocidadeMed; 
        } else if (amplitudeMedia < 0.3f) { 
            velocidade = velocidadeRapida; 
        } else if (amplitudeMedia < 0.35f) { 
            velocidade = velocidadeMtRapida;
        } else { 
            velocidade = velocidadeUltraRapida; 
        }
    }

    public void AnimarAtingirObstaculo(int numParticulas, Color cor)
    {
        if (animSerAtingido != null)
        {
            animSerAtingido.startColor = cor;
            animSerAtingido.Emit(numParticulas);
            animSerAtingido.Play();
        }
    }
    
    public void AtingeInimigo(float dano)
    {
        vidaInimigo = (vidaInimigo - dano);

        // Only health strictly below the minimum counts as destroyed.
        if (vidaInimigo < Constantes.VIDA_MINIMA_INIMIGO)
        {
            pontuacao.GetComponent<AtualizadorScore>().adicionarPontos(50);
            EstadoJogo.instance.navesDestruidas += 1;
            if (EstadoJogo.instance.isPoderDanoDuploAtivo == false)
            {
                EstadoJogo.instance.DanoDuplo_IncrementarEstado();
            }
            OcultarTemporariamente();

        } else
        {
            Color corInimigo = spriteRenderer.color;

            // Red shows remaining health, while green and blue rise with each hit (blue three
            // times as fast), capped at 1. Example: a green (0,1,0) enemy at health 0.8 hit for
            // 0.2 ends at health 0.6 with color (0.6, 1, 0.6).
            float r = vidaInimigo;
            float g = corInimigo.g + dano;
            float b = corInimigo.b + dano + dano + dano;
            if (g > 1)
            {
                g = 1;
            }
            if (b > 1)
            {
                b = 1;
            }

            Color corNova = new Color(r, g, b);
            spriteRenderer.color = corNova;
            if (vidaInimigo < 0.1f)
            {
                AnimarAtingirObstaculo(50, corNova);
            } else
            {
                // Lower health sends more particles: 0.6 gives int(5/0.6) = 8, and below 0.1 the
                // count is fixed at 50.
                AnimarAtingirObstaculo((int)(5f / vidaInimigo), corNova);
            }
        }
    }

    public void SetVidaInimigo(float vidaVal)
    {
        vidaInimigo = vidaVal;
    }

    public void ClearParticulas()
    {
        animSerAtingido.Clear();
    }

    private void SetVelocidade()
    {
        // Copies the current Constantes speeds when Start runs, which Unity does once per object,
        // so a reused pooled enemy keeps the speeds from its first activation.
        velocidadeMin = Constantes.VELOCIDADE_INIMIGO_MIN;
        velocidadeMed = Constantes.VELOCIDADE_INIMIGO_MED;
        velocidadeRapida = Constantes.VELOCIDADE_RAPIDA;
        velocidadeMtRapida = Constantes.VELOCIDADE_INIMIGO_MT_RAPIDA;
        velocidadeUltraRapida = Constantes.VELOCIDADE_INIMIGO_ULTRA_RAPIDA;

    }

    private void OcultarTemporariamente()
    {
        meuCollider.enabled = false;
        spriteRenderer.enabled = false;
        StartCoroutine(DestroirInimigo());
    }

    private IEnumerator DestroirInimigo()
    {
        // Collider and sprite were disabled at once so the enemy stops colliding. After 0.6 s it
        // is moved to x = 10 at its current y.
        yield return new WaitForSeconds(0.6f);
        gameObject.transform.position = new Vector3(10, 0, transform.position.z);
    }
}
