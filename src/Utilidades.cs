using System;

public static class Utilidades {

    /// <summary>
    /// Matiz de 0 a 1 para uma cor de saturação e valor máximos: 0 vermelho, 1/3 verde, 2/3 azul.
    /// </summary>
    public static void HSVToRGB(float h, ref float r, ref float g, ref float b) {
        float x = h * 6f;
        r = Limitar(Math.Abs(x - 3f) - 1f);
        g = Limitar(2f - Math.Abs(x - 2f));
        b = Limitar(2f - Math.Abs(x - 4f));
    }

    private static float Limitar(float v) {
        return v < 0 ? 0 : v > 1 ? 1 : v;
    }
}
