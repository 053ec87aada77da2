/*
 * Runs once when its scene starts. It sets a fixed 9:16 render resolution picked from the screen
 * height, caps the frame rate at 60, keeps the screen awake, and opens the tutorial menu if
 * flagged.
 */
using UnityEngine;
using UnityEngine.UI;


public class FPSalvo : MonoBehaviour
{
    public GameObject aboutMenu;

    void Start()
    {
        escolheResolucaoRendering();
        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (PlayerPrefs.GetInt("AbrirTutorial") == 1)
        {
            AbrirTutorial();
        }
    }

    /// <summary>
    /// Each height bracket maps to a 9:16 portrait size close to the screen height, fullscreen. For
    /// example, a 1600-pixel-high screen gets 864 by 1536, and anything up to 510 gets 216 by 384.
    /// </summary>
    private void escolheResolucaoRendering()
    {
        int altura = Screen.height;

        if (altura >= 1920)
        {
            Screen.SetResolution(1080, 1920, true);
        }
        else if (altura < 1920 && altura > 1790)
        {
            Screen.SetResolution(1008, 1792, true);
        }
        else if (altura <= 1790 && altura > 1660)
        {
            Screen.SetResolution(936, 1664, true);
        }
        else if (altura <= 1660 && altura > 1500)
        {
            Screen.SetResolution(864, 1536, true);
        }
        else if (altura <= 1500 && altura > 1400)
        {
            Screen.SetResolution(792, 1408, true);
        }
        else if (altura <= 1400 && altura > 1250)
        {
            Screen.SetResolution(720, 1280, true);
        }
        else if (altura <= 1250 && altura > 1020)
        {
            Screen.SetResolution(576, 1024, true);
        }
        else if (altura <= 1020 && altura > 760)
        {
            Screen.SetResolution(432, 768, true);
        }
        else if (altura <= 760 && altura > 630)
        {
            Screen.SetResolution(360, 640, true);
        }
        else if (altura <= 630 && altura > 510)
        {
            Screen.SetResolution(288, 512, true);
        }
        else
        {
            Screen.SetResolution(216, 384, true);
        }
    }

    private void AbrirTutorial()
    {
        aboutMenu.SetActive(true);
        // Clearing the flag means the tutorial opens once each time the flag is set to 1.
        PlayerPrefs.SetInt("AbrirTutorial", 0);
    }
}
