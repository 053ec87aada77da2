/*
 * Keeps premade, inactive copies of four bullet prefabs and six enemy prefabs in
 * first-in-first-out queues, created in Awake. Spawn methods dequeue one object, set its position,
 * colour and damage or life, and activate it. Destroy methods deactivate an object and enqueue it
 * in the queue chosen by the id. The id alone chooses the queue, so an object must be returned
 * with the id it was spawned with. Pool sizes are fixed, and Queue.Dequeue throws
 * InvalidOperationException when a queue is empty, so the sizes cap how many objects of each kind
 * can be active at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    /// <summary>
    /// This is assigned in Awake, so other scripts can only use it after that.
    /// </summary>
    public static PoolManager instance;

    public GameObject bala1, bala2, bala3, bala4;

    public GameObject inimigo_circulo, inimigo_dodec, inimigo_estrela, inimigo_pentagono, inimigo_quadrado, inimigo_triangulo;

    private Queue<GameObject> balas1,
                balas2,
                balas3,
                balas4;

    private Queue<GameObject> inimigos_circulo,
                inimigos_dodec,
                inimigos_estrela,
                inimigos_pentagono,
                inimigos_quadrado,
                inimigos_triangulo;

    private void Awake()
    {
        instance = this;
        IniciarTodasPool();
    }

    public void Spawn_Bala(int idBala, Vector3 pos, float dano, int forca, Color cor)
    {
        GameObject bala = null;

        int fatorDano = 1;

        // While the double-damage power is active, the damage is doubled and the caller's colour
        // is replaced by the power's colour.
        if (EstadoJogo.instance.isPoderDanoDuploAtivo)
        {
            fatorDano = 2;

            cor = EstadoJogo.instance.corPorderDanoDuplo;

        }

        // Ids 1 to 4 map to bala1 to bala4; any other id spawns nothing and takes nothing from a
        // queue.
        switch (idBala)
        {
            case 1:
                bala = balas1.Dequeue();
                BalaSpawnSetup(ref bala, pos, dano * fatorDano, forca, cor);
                break;
            case 2:
                bala = balas2.Dequeue();
                BalaSpawnSetup(ref bala, pos, dano * fatorDano, forca, cor);
                break;
            case 3:
                bala = balas3.Dequeue();
                BalaSpawnSetup(ref bala, pos, dano * fatorDano, forca, cor);
                break;
            case 4:
                bala = balas4.Dequeue();
                BalaSpawnSetup(ref bala, pos, dano * fatorDano, forca, cor);
                break;

            default:
                break;
        }
    }

    public void Spawn_Inimigo(int idInimigo, Vector3 pos, float scale, Color cor, float vida)
    {
        GameObject inimigo = null;

        // Ids 1 to 6 map, in order, to circulo, dodec, estrela, pentagono, quadrado and triangulo;
        // any other id takes a quadrado.
        switch (idInimigo)
        {
            case 1:
                inimigo = inimigos_circulo.Dequeue();
                InimigoSpawnSetup(ref inimigo, pos, scale, cor, vida);
                break;
            case 2:
                inimigo = inimigos_dodec.Dequeue();
                InimigoSpawnSetup(ref inimigo, pos, scale, cor, vida);
                break;
            case 3:
                inimigo = inimigos_estrela.Dequeue();
                InimigoSpawnSetup(ref inimigo, pos, scale, cor, vida);
                break;
            case 4:
                inimigo = inimigos_pentagono.Dequeue();
                InimigoSpawnSetup(ref inimigo, pos, scale, cor, vida);
                break;
            case 5:
                inimigo = inimigos_quadrado.Dequeue();
                InimigoSpawnSetup(ref inimigo, pos, scale, cor, vida);
                break;
            case 6:
                inimigo = inimigos_triangulo.Dequeue();
                InimigoSpawnSetup(ref inimigo, pos, scale, cor, vida);
                break;

            default:
                inimigo = inimigos_quadrado.Dequeue();
                InimigoSpawnSetup(ref inimigo, pos, scale, cor, vida);
                break;
        }

    }

    public void DestroyBala(GameObject bala, int idBala)
    {
        // The object is deactivated whatever the id; with an unknown id it is not enqueued
        // anywhere.
        bala.SetActive(false);

        switch (idBala)
        {
            case 1:
                balas1.Enqueue(bala);
                break;
            case 2:
                balas2.Enqueue(bala);
                break;
            case 3:
                balas3.Enqueue(bala);
                break;
            case 4:
                balas4.Enqueue(bala);
                break;
            default:
                break;
        }
    }

    public void DestroyInimigo(GameObject inimigo, int idInimigo)
    {
        inimigo.SetActive(false);

        switch (idInimigo)
        {
            case 1:
                inimigos_circulo.Enqueue(inimigo);
                break;

            case 2:
                inimigos_dodec.Enqueue(inimigo);
                break;

            case 3:
                inimigos_estrela.Enqueue(inimigo);
                break;

            case 4:
                inimigos_pentagono.Enqueue(inimigo);
                break;

            case 5:
                inimigos_quadrado.Enqueue(inimigo);
                break;

            case 6:
                inimigos_triangulo.Enqueue(inimigo);
                break;

            // An unknown id leaves the enemy inactive and outside every queue, even though
            // Spawn_Inimigo serves unknown ids from the quadrado queue.
            default:
                break;
        }

    }

    private void BalaSpawnSetup(ref GameObject bala, Vector3 pos, float dano, int forca, Color cor)
    {
        bala.transform.position = pos;

        // Damage and strength are set on MoveBala before activation, so they are in place when the
        // bullet's scripts start running.
        MoveBala moveBala = bala.GetComponent<MoveBala>();
        moveBala.danoBala = dano;
        moveBala.forca = forca;

        bala.GetComponent<SpriteRenderer>().color = cor;

        bala.SetActive(true);
        // This is called once per spawned bullet, after the bullet is active.
        moveBala.atualizaPontosMax();
    }

    private void InimigoSpawnSetup(ref GameObject inimigo, Vector3 pos, float scale, Color cor, float vida)
    {
        // Objects are reused, so any particles left from an earlier life are cleared before the
        // enemy is placed.
        inimigo.GetComponent<MoveInimigo>().ClearParticulas();

        inimigo.transform.position = pos;
        // Only x and y take the new scale; z keeps the value the pooled object already has.
        inimigo.transform.localScale = new Vector3(scale, scale, inimigo.transform.localScale.z);
        inimigo.GetComponent<SpriteRenderer>().color = cor;
        inimigo.GetComponent<MoveInimigo>().SetVidaInimigo(vida);

        inimigo.SetActive(true);
        // The collider and renderer are turned on explicitly after activation, so a reused enemy
        // is visible and can collide whatever state it was returned in.
        inimigo.GetComponent<Collider2D>().enabled = true;
        inimigo.GetComponent<SpriteRenderer>().enabled = true;
    }

    private void IniciarTodasPool()
    {
        IniciarPool_Balas();
        IniciarPool_Inimigos();
    }

    private void IniciarPool_Inimigos()
    {
        // The estrela pool holds 8 and every other enemy pool holds 15; the bullet pools hold 25,
        // 40, 40 and 20.
        IniciarPool(ref inimigos_circulo, 15, inimigo_circulo);
        IniciarPool(ref inimigos_dodec, 15, inimigo_dodec);
        IniciarPool(ref inimigos_estrela, 8, inimigo_estrela);
        IniciarPool(ref inimigos_pentagono, 15, inimigo_pentagono);
        IniciarPool(ref inimigos_quadrado, 15, inimigo_quadrado);
        IniciarPool(ref inimigos_triangulo, 15, inimigo_triangulo);
    }

    private void IniciarPool_Balas()
    {
        IniciarPool(ref balas1, 25, bala1);
        IniciarPool(ref balas2, 40, bala2);
        IniciarPool(ref balas3, 40, bala3);
        IniciarPool(ref balas4, 20, bala4);
    }

    private void IniciarPool(ref Queue<GameObject> queue, int tamanhoQueue, GameObject objeto)
    {
        // A new queue replaces any earlier one. Copies are made at the origin with the prefab's
        // rotation and are deactivated before they are enqueued.
        queue = new Queue<GameObject>();
        for (int i = 0; i < tamanhoQueue; i++)
        {
            GameObject novoObjeto = Instantiate(objeto, new Vector3(0, 0, 0), objeto.transform.rotation);
            novoObjeto.SetActive(false);
            queue.Enqueue(novoObjeto);
        }
    }

}
