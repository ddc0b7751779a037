// Stand-in for the Unity engine: Gradient (colour and alpha keys, evaluated linearly).
using System;

namespace UnityEngine
{
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    public enum GradientMode { Blend = 0, Fixed = 1 }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys { get; set; } = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys { get; set; } = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        public GradientMode mode { get; set; }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            GradientColorKey[] ck = colorKeys;
            if (ck != null && ck.Length > 0)
            {
                c = ck[0].color;
                for (int i = 0; i < ck.Length; i++)
                {
                    if (time <= ck[i].time)
                    {
                        if (i == 0 || mode == GradientMode.Fixed)
                        {
                            c = ck[i].color;
                        }
                        else
                        {
                            float span = ck[i].time - ck[i - 1].time;
                            c = Color.Lerp(ck[i - 1].color, ck[i].color, span > 0 ? (time - ck[i - 1].time) / span : 1f);
                        }
                        break;
                    }
                    c = ck[i].color;
                }
            }
            float a = 1f;
            GradientAlphaKey[] ak = alphaKeys;
            if (ak != null && ak.Length > 0)
            {
                a = ak[0].alpha;
                for (int i = 0; i < ak.Length; i++)
                {
                    if (time <= ak[i].time)
                    {
                        if (i == 0 || mode == GradientMode.Fixed)
                        {
                            a = ak[i].alpha;
                        }
                        else
                        {
                            float span = ak[i].time - ak[i - 1].time;
                            a = Mathf.Lerp(ak[i - 1].alpha, ak[i].alpha, span > 0 ? (time - ak[i - 1].time) / span : 1f);
                        }
                        break;
                    }
                    a = ak[i].alpha;
                }
            }
            c.a = a;
            return c;
        }
    }
}
