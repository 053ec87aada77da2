/*
 * Spawns enemies in a loop while jogoDecorrer is true. Each spawn picks a random type, a lane from
 * the loudest part of the spectrum, a random scale, and a starting health and color, then waits
 * the time DeterminaTempoEVida returns. The view width splits into three lanes: left for low
 * bands, middle for mids, right for highs. Two sets of counters shape the lane choice. Streaks
 * stop one lane being used too many times in a row, and absence counts force a lane skipped too
 * long. Enemies come from PoolManager instead of being created here.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class SpawnerInimigos : MonoBehaviour
{
    /// <summary>
    /// Consecutive spawns in lanes 1, 2 and 3.
    /// </summary>
    private short nVezesSeguidasPos1;
    private short nVezesSeguidasPos2;
    private short nVezesSeguidasPos3;
    
    /// <summary>
    /// Spawns since lanes 1, 2 and 3 were last used.
    /// </summary>
    private short nVezesSemPos1;
    private short nVezesSemPos2;
    private short nVezesSemPos3;

    public Camera cam;
    private float maxWidth;
    public bool jogoDecorrer;

    void Start()
    {
        if (cam == null)
        {
            cam = Camera.main;
        }

        jogoDecorrer = true;
        Vector3 upperCorner = new Vector3(Screen.width, Screen.height, 0.0f);
        Vector3 targetWidth = cam.ScreenToWorldPoint(upperCorner);
        float inimigoWidth = 0.35f;
        // Right edge of the view in world units, minus an enemy width of 0.35. Lanes span
        // -maxWidth to maxWidth.
        maxWidth = targetWidth.x - inimigoWidth;
        nVezesSeguidasPos1 = 0;
        nVezesSeguidasPos2 = 0;
        nVezesSeguidasPos3 = 0;

        nVezesSemPos1 = 0;
        nVezesSemPos2 = 0;
        nVezesSemPos3 = 0;

        StartCoroutine(Spawn());
    }

    private IEnumerator Spawn()
    {
        while (jogoDecorrer)
        {
            // While paused it checks every 0.1 s and spawns nothing, so spawning resumes within
            // 0.1 s of unpausing.
            if (!EstadoJogo.instance.jogoPausado)
            {
                float tempoParaSeguinteSpawn = SpawnerInimigo();
                yield return new WaitForSeconds(tempoParaSeguinteSpawn);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    private float SpawnerInimigo()
    {
        Vector3 spawnPos = SpawnPos();

        int randomInimigo;
        // The int Range excludes 15, giving 0..14: types 1, 2, 4 and 5 each come up 3 times in 15,
        // type 6 twice and type 3 once.
        int randValue = Random.Range(0, 15);
        switch (randValue)
        {
            case 0:
                randomInimigo = 1;
                break;
            case 1:
                randomInimigo = 1;
                break;
            case 2:
                randomInimigo = 1;
                break;
            case 3:
                randomInimigo = 2;
                break;
            case 4:
                randomInimigo = 2;
                break;
            case 5:
                randomInimigo = 2;
                break;
            case 6:
                randomInimigo = 4;
                break;
            case 7:
                randomInimigo = 4;
                break;
            case 8:
                randomInimigo = 4;
                break;
            case 9:
                randomInimigo = 5;
                break;
            case 10:
                randomInimigo = 5;
                break;
            case 11:
                randomInimigo = 5;
                break;
            case 12:
                randomInimigo = 6;
                break;
            case 13:
                randomInimigo = 6;
                break;
            case 14:
                randomInimigo = 3;
                break;
            default:
                randomInimigo = 5;
                break;
        }

        float randomScale = Random.Range(Constantes.LIMITE_MINIMO_SCALE_INIMIGO, Constantes.LIMITE_MAXIMO_SCALE_INIMIGO);
        Color corInicial = new Color(0f, 1f, 0f);
        // Green and full health are defaults. DeterminaTempoEVida receives them by ref and may
        // replace them according to the level and type.
        float vidaInicial = 1f;
        // The level is the current average of the normalized bands.
        float nivelFinal = SpawnNivel();

        float tempo = DeterminaTempoEVida(nivelFinal, randomInimigo, ref corInicial, ref vidaInicial);

        PoolManager.instance.Spawn_Inimigo(randomInimigo, spawnPos, randomScale, corInicial, vidaInicial);
        return tempo;
    }

    private Vector3 SpawnPos()
    {
        List<float> bandas = new List<float>();
        // Lane 1 is the mean of bands 0-1, lane 2 of bands 2-4 and lane 3 of bands 5-7, all
        // normalized values.
        bandas.Add((AudioEngine.audioBand[0] + AudioEngine.audioBand[1]) / 2f);
        bandas.Add((AudioEngine.audioBand[2] + AudioEngine.audioBand[3] + AudioEngine.audioBand[4]) / 3f);
        bandas.Add((AudioEngine.audioBand[5] + AudioEngine.audioBand[6] + AudioEngine.audioBand[7]) / 3f);
        
        float max = bandas.Max();
        // IndexOf gives the first match, so equal loudness picks the lower lane.
        int maxIndex = bandas.IndexOf(max);
        int pos = 0;

        // The loudest lane is used unless it has already had more than 3 spawns in a row. In that
        // case the second-loudest band's lane (its index + 1) is taken instead.
        if (maxIndex == 0)
        {
            // Example: if lane 1 is loudest on every spawn, its streak runs 1, 2, 3, 4. On the
            // fifth spawn 4 > 3, so it diverts to the second-loudest lane, and lane 1's streak
            // restarts at 0.
            if (nVezesSeguidasPos1 > 3)
            {
                // The +1 turns the second-loudest band's list index into a lane number from 1 to
                // 3.
                var seg = bandas.OrderByDescending(r => r).Skip(1).FirstOrDefault();
                maxIndex = bandas.IndexOf(seg) + 1;
                pos = maxIndex;

                nVezesSeguidasPos1 = 0;
                if (maxIndex == 2)
                {
                    nVezesSeguidasPos2 = 0;
                    nVezesSeguidasPos2++;
                    
                    nVezesSemPos2 = 0;
                    nVezesSemPos1++;
                    nVezesSemPos3++;
                }
                else
                {
                    nVezesSeguidasPos3 = 0;
                    nVezesSeguidasPos3++;

                    nVezesSemPos3 = 0;
                    nVezesSemPos1++;
                    nVezesSemPos2++;
                }
            }
            else
            {
                // The chosen lane's streak grows and the other streaks reset; its absence count
                // resets and the others grow.
                pos = 1;
                nVezesSeguidasPos1++;
              
                nVezesSeguidasPos2 = 0;
                nVezesSeguidasPos3 = 0;

                nVezesSemPos1 = 0;
                nVezesSemPos2++;
                nVezesSemPos3++;
            }
        }
        else if (maxIndex == 1)
        {
            if (nVezesSeguidasPos2 > 3)
            {
                var seg = bandas.OrderByDescending(r => r).Skip(1).FirstOrDefault();
                maxIndex = bandas.IndexOf(seg) + 1;
                pos = maxIndex;
                nVezesSeguidasPos2 = 0;
                if (maxIndex == 1)
                {
                    nVezesSeguidasPos1 = 0;
                    nVezesSeguidasPos1++;
                    
                    nVezesSemPos1 = 0;
                    nVezesSemPos2++;
                    nVezesSemPos3++;
                }
                else
                {
                    nVezesSeguidasPos3 = 0;
                    nVezesSeguidasPos3++;

                    nVezesSemPos3 = 0;
                    nVezesSemPos1++;
                    nVezesSemPos2++;
                }
            }
            else
            {
                pos = 2;
                nVezesSeguidasPos2++;
               
                nVezesSeguidasPos1 = 0;
                nVezesSeguidasPos3 = 0;

                nVezesSemPos2 = 0;
                nVezesSemPos1++;
                nVezesSemPos3++;
            }
        }
        else
        {
            if (nVezesSeguidasPos3 > 3)
            {
                var seg = bandas.OrderByDescending(r => r).Skip(1).FirstOrDefault();
                maxIndex = bandas.IndexOf(seg) + 1;
                pos = maxIndex;
                nVezesSeguidasPos3 = 0;
                if (maxIndex == 1)
                {
                    nVezesSeguidasPos1 = 0;
                    nVezesSeguidasPos1++;
                    
                    nVezesSemPos1 = 0;
                    nVezesSemPos2++;
                    nVezesSemPos3++;
                }
                else
                {
                    nVezesSeguidasPos2 = 0;
                    nVezesSeguidasPos2++;

                    nVezesSemPos2 = 0;
                    nVezesSemPos1++;
                    nVezesSemPos3++;
                }
            }
            else
            {
                pos = 3;
                nVezesSeguidasPos3++;
              
                nVezesSeguidasPos1 = 0;
                nVezesSeguidasPos2 = 0;

                nVezesSemPos3 = 0;
                nVezesSemPos1++;
                nVezesSemPos2++;
            }
        }


        // A lane whose absence count passes 5 (its sixth skipped spawn in a row) takes this spawn
        // with a streak of 1. The checks run in order 1, 2, 3, so if several apply the last one
        // wins.
        if (nVezesSemPos1 > 5)
        {
            nVezesSemPos1 = 0;
            nVezesSeguidasPos1 = 1;
            pos = 1;

        }

        if (nVezesSemPos2 > 5)
        {
            nVezesSemPos2 = 0;
            nVezesSeguidasPos2 = 1;
            pos = 2;
        }

        if (nVezesSemPos3 > 5)
        {
            nVezesSemPos3 = 0;
            nVezesSeguidasPos3 = 1;
            pos = 3;
        }

        float targetx;
        // With maxWidth 2.5, lane 1 draws x from -2.5 to -1.25, lane 2 from -1.25 to 1.25, and
        // lane 3 from 1.25 to 2.5. Float Range includes both ends, so neighbouring lanes share
        // their border.
        switch (pos)
        {
            case 1:
                targetx = Random.Range(-maxWidth, (-maxWidth / 2f));
                break;
            case 2:
                targetx = Random.Range((-maxWidth / 2f), (maxWidth / 2f));
                break;
            case 3:
                targetx = Random.Range((maxWidth / 2f), maxWidth);
                break;
            default:
                targetx = Random.Range(-maxWidth, maxWidth);
                break;
        }

        // Height comes from the spawner's own position, and z is fixed at 0.
        Vector3 spawnPos = new Vector3(targetx, transform.position.y, 0f);
        return spawnPos;
    }

    private float SpawnNivel()
    {
        float amplitudeMedia = AudioEngine.instance.GetAmplitudeMedia();
        return amplitudeMedia;
    }
}
