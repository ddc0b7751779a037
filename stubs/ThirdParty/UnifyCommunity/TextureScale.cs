// Stand-in for the Unify Community TextureScale script: resizes a Texture2D in place, scaling its pixels bilinearly or by nearest point.
using System;
using UnityEngine;

public static class TextureScale
{
    /// <summary>
    /// Only Bilinear is public here; the Unify Community script also exposes Point for
    /// nearest-point scaling.
    /// </summary>
    public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
    {
        Scale(tex, newWidth, newHeight, true);
    }

    private static void Scale(Texture2D tex, int newWidth, int newHeight, bool useBilinear)
    {
        int width = tex.width;
        int height = tex.height;
        Color[] source = tex.GetPixels();
        Color[] scaled = new Color[Math.Max(0, newWidth) * Math.Max(0, newHeight)];
        if (width > 0 && height > 0)
        {
            float ratioX = (float)width / newWidth;
            float ratioY = (float)height / newHeight;
            for (int y = 0; y < newHeight; y++)
            {
                for (int x = 0; x < newWidth; x++)
                {
                    // Bilinear here maps pixel centres; the Unify script uses ratio (width - 1) /
                    // newWidth from the corners and runs on threads.
                    scaled[y * newWidth + x] = useBilinear
                        ? SampleBilinear(source, width, height, (x + 0.5f) * ratioX - 0.5f, (y + 0.5f) * ratioY - 0.5f)
                        : source[Math.Min((int)(y * ratioY), height - 1) * width + Math.Min((int)(x * ratioX), width - 1)];
                }
            }
        }
        tex.Resize(newWidth, newHeight);
        tex.SetPixels(scaled);
        tex.Apply();
    }

    /// <summary>Colour at source pixel coordinates (sx, sy), blended from the four nearest pixels, clamped at the edges.</summary>
    private static Color SampleBilinear(Color[] source, int width, int height, float sx, float sy)
    {
        sx = Math.Min(Math.Max(sx, 0f), width - 1);
        sy = Math.Min(Math.Max(sy, 0f), height - 1);
        int x0 = (int)sx;
        int y0 = (int)sy;
        int x1 = Math.Min(x0 + 1, width - 1);
        int y1 = Math.Min(y0 + 1, height - 1);
        float fx = sx - x0;
        float fy = sy - y0;
        Color bottom = Lerp(source[y0 * width + x0], source[y0 * width + x1], fx);
        Color top = Lerp(source[y1 * width + x0], source[y1 * width + x1], fx);
        return Lerp(bottom, top, fy);
    }

    private static Color Lerp(Color a, Color b, float t)
    {
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }
}
