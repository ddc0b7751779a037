/*
 * Turns a colour given as hue, saturation and brightness into a Unity RGBA Color; ToColor is the
 * only conversion, and alpha passes through unchanged.
 */
using UnityEngine;

namespace Lornevel
{
    /// <summary>
    /// A colour as hue, saturation, brightness and alpha, each from 0 to 1.
    /// </summary>
    [System.Serializable]
    public struct HSBColor
    {
        public float h;
        public float s;
        public float b;
        public float a;

        public HSBColor(float h, float s, float b, float a)
        {
            this.h = h;
            this.s = s;
            this.b = b;
            this.a = a;
        }

        public HSBColor(float h, float s, float b)
            : this(h, s, b, 1f)
        {
        }

        public Color ToColor()
        {
            float brightness = Mathf.Clamp01(b);
            float saturation = Mathf.Clamp01(s);
            // With no saturation the hue does not matter, so every channel equals the brightness:
            // a grey.
            if (saturation <= 0f)
            {
                return new Color(brightness, brightness, brightness, a);
            }
            // The hue circle in six sectors of 60 degrees; a hue of 1 is the same as 0.
            float hue = (h - Mathf.Floor(h)) * 6f;
            // The % 6 folds a hue of exactly 6 back to sector 0; float rounding of a tiny negative
            // h can give that hue.
            int sector = (int)Mathf.Floor(hue) % 6;
            float fraction = hue - Mathf.Floor(hue);
            float p = brightness * (1f - saturation);
            float q = brightness * (1f - saturation * fraction);
            float t = brightness * (1f - saturation * (1f - fraction));
            // Example: h 0.5, s 1, b 1 gives hue 3, sector 3 and fraction 0, so p 0, q 1 and the
            // result (0, 1, 1), cyan.
            switch (sector)
            {
                case 0:
                    return new Color(brightness, t, p, a);
                case 1:
                    return new Color(q, brightness, p, a);
                case 2:
                    return new Color(p, brightness, t, a);
                case 3:
                    return new Color(p, q, brightness, a);
                case 4:
                    return new Color(t, p, brightness, a);
                default:
                    return new Color(brightness, p, q, a);
            }
        }
    }
}
