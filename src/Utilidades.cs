using System;
using UnityEngine;

public static class Utilidades {

    /// <summary>
    /// Matiz de 0 a 1 para uma cor de saturação e valor máximos: 0 vermelho, 1/3 verde, 2/3 azul.
    /// </summary>
    public static void HSVToRGB(float h, ref float r, ref float g, ref float b) {
        float x = h * 6f;
        r = Mathf.Clamp(Math.Abs(x - 3f) - 1f, 0, 1);
        g = Mathf.Clamp(2f - Math.Abs(x - 2f), 0, 1);
        b = Mathf.Clamp(2f - Math.Abs(x - 4f), 0, 1);
    }
}
