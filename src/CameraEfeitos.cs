/*
 * Drives the orthographic camera from the music. Each unpaused frame it picks a target size from
 * the average band loudness, eases the camera toward it in small steps, and applies any running
 * shake. Sizes run from 5 down to zoomMaximo, and Start splits that range into five levels of four
 * steps each. Other scripts call abanarCamera to shake, or zoomCamera and normalCamera to jump the
 * size at once; the easing then pulls it back toward the current target.
 */
using UnityEngine;

public class CameraEfeitos : MonoBehaviour
{
    public static CameraEfeitos instance;
    public Camera camera;
    public float zoomMaximo;

    private float zoomDesejado;
    private float zoomIncrementos;
    private float zoomIncrementos_Passos;

    private float shakeTempo;
    private float shakeQuantidade;

    private void Awake()
    {
        Application.targetFrameRate = 60;
        instance = this;
    }

    void Start()
    {
        float dif = (5f - zoomMaximo);
        // With zoomMaximo 4: dif is 1, each level is 0.2 and each frame step is 0.05, so moving
        // one level takes four frames.
        zoomIncrementos = dif / 5f;
        zoomIncrementos_Passos = zoomIncrementos / 4f;
        zoomDesejado = 5f;
    }

    void Update()
    {
        if (EstadoJogo.instance.jogoPausado == false)
        {
            setZoom();
            controlaZoom();
            ControloAbanar();
        }
    }

    public void zoomCamera()
    {
        camera.orthographicSize = zoomMaximo;
    }

    public void normalCamera()
    {
        camera.orthographicSize = 5f;
    }

    /// <summary>
    /// An out-of-range target is clamped first, and that frame does not move the camera. Otherwise
    /// the size moves one step toward the target and snaps to it once within half a step, so it
    /// cannot oscillate around it.
    /// </summary>
    public void controlaZoom()
    {
        if (zoomDesejado > 5f)
        {
            zoomDesejado = 5f;
            return;
        }
        else if (zoomDesejado < zoomMaximo)
        {
            zoomDesejado = zoomMaximo;
            return;
        }
        else if (camera.orthographicSize == zoomDesejado)
        {
            return;
        }
        else
        {
            if (camera.orthographicSize > zoomDesejado + zoomIncrementos_Passos / 2f)
            {
                camera.orthographicSize -= zoomIncrementos_Passos;
            }
            else if (camera.orthographicSize < zoomDesejado - zoomIncrementos_Passos / 2f)
            {
                camera.orthographicSize += zoomIncrementos_Passos;
            }
            else
            {
                camera.orthographicSize = zoomDesejado;
            }
        }
    }

    public void setZoom()
    {
        float amplitudeMedia = AudioEngine.instance.GetAmplitudeMedia();
        
        // Louder music gives a smaller size, that is, a closer zoom. With zoomMaximo 4: below 0.18
        // gives 5, then 4.8, 4.6, 4.4 and 4.2, and 0.3 or above gives 4.
        if (amplitudeMedia < 0.18f)
        {
            zoomDesejado = 5f;
        }
        else if (amplitudeMedia < 0.21f)
        {
            zoomDesejado = zoomMaximo + zoomIncrementos + zoomIncrementos + zoomIncrementos + zoomIncrementos;
        }
        else if (amplitudeMedia < 0.24f)
        {
            zoomDesejado = zoomMaximo + zoomIncrementos + zoomIncrementos + zoomIncrementos;
        }
        else if (amplitudeMedia < 0.27f)
        {
            zoomDesejado = zoomMaximo + zoomIncrementos + zoomIncrementos;
        }
        else if (amplitudeMedia < 0.3f)
        {
            zoomDesejado = zoomMaximo + zoomIncrementos;
        }
        else if (amplitudeMedia < 0.35f)
        {
            zoomDesejado = zoomMaximo;
        }
        else
        {
            zoomDesejado = zoomMaximo;
        }
    }

    public void abanarCamera()
    {
        // A shake already running is neither restarted nor extended.
        if(shakeTempo <= 0)
        {
            shakeTempo = 0.05f;
            shakeQuantidade = 0.15f;
        }
    }

    private void ControloAbanar()
    {
        // The radius shrinks as time runs out: 0.15 from 0.035 s up, then 0.0375, then 0.01875,
        // and about 0.0107 below 0.01 s. At 60 frames per second the 0.05 s shake lasts about
        // three frames.
        if (shakeTempo > 0)
        {

            if (shakeTempo < 0.010000001f)
            {
                Vector2 shakePos = Random.insideUnitCircle * 0.010714286f;
                // Offsets are taken around the world origin, so the camera's resting x and y are
                // 0.
                camera.transform.position = new Vector3(shakePos.x, shakePos.y, camera.transform.position.z);
                shakeTempo -= Time.deltaTime;
            }
            else if(shakeTempo < 0.025f)
            {
                Vector2 shakePos = Random.insideUnitCircle * 0.01875f;
                camera.transform.position = new Vector3(shakePos.x, shakePos.y, camera.transform.position.z);
                shakeTempo -= Time.deltaTime;

            }
            else if (shakeTempo < 0.035f)
            {
                Vector2 shakePos = Random.insideUnitCircle * 0.0375f;
                camera.transform.position = new Vector3(shakePos.x, shakePos.y, camera.transform.position.z);
                shakeTempo -= Time.deltaTime;
            }
            else
            {
                Vector2 shakePos = Random.insideUnitCircle * shakeQuantidade;
                camera.transform.position = new Vector3(shakePos.x, shakePos.y, camera.transform.position.z);
                shakeTempo -= Time.deltaTime;
            }
        }
        else if (shakeTempo < 0)
        {
            shakeTempo = 0;
            camera.transform.position = new Vector3(0, 0, camera.transform.position.z);
        }
    }
}
