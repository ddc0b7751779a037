// Stand-in for the Unity engine: Random, Unity's random numbers (Range, value, points and rotations).
using System;

namespace UnityEngine
{
    public sealed class Random
    {
        private static System.Random s_Random = new System.Random();
        private static int s_Seed;

        [Serializable]
        public struct State
        {
            internal int seed;
            internal int draws;
        }

        private static int s_Draws;

        public static int seed
        {
            get { return s_Seed; }
            set
            {
                InitState(value);
            }
        }

        public static State state
        {
            get
            {
                State st;
                st.seed = s_Seed;
                st.draws = s_Draws;
                return st;
            }
            set
            {
                InitState(value.seed);
                for (int i = 0; i < value.draws; i++)
                {
                    Next();
                }
            }
        }

        public static void InitState(int seed)
        {
            s_Seed = seed;
            s_Draws = 0;
            s_Random = new System.Random(seed);
        }

        private static double Next()
        {
            s_Draws++;
            return s_Random.NextDouble();
        }

        // A number in [0, 1].
        public static float value
        {
            get { return (float)Next(); }
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // Integer range: min inclusive, max exclusive (min when max <= min, as Unity).
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            long span = (long)max - min;
            return (int)(min + (long)(Next() * span));
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = Next() * Math.PI * 2.0;
                double radius = Math.Sqrt(Next());
                return new Vector2((float)(Math.Cos(angle) * radius), (float)(Math.Sin(angle) * radius));
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                double z = Next() * 2.0 - 1.0;
                double angle = Next() * Math.PI * 2.0;
                double r = Math.Sqrt(1.0 - z * z);
                return new Vector3((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)), (float)z);
            }
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                return onUnitSphere * (float)Math.Pow(Next(), 1.0 / 3.0);
            }
        }

        public static Quaternion rotation
        {
            get
            {
                double u1 = Next(), u2 = Next(), u3 = Next();
                double a = Math.Sqrt(1.0 - u1), b = Math.Sqrt(u1);
                return new Quaternion((float)(a * Math.Sin(2 * Math.PI * u2)), (float)(a * Math.Cos(2 * Math.PI * u2)), (float)(b * Math.Sin(2 * Math.PI * u3)), (float)(b * Math.Cos(2 * Math.PI * u3)));
            }
        }

        public static Quaternion rotationUniform
        {
            get { return rotation; }
        }

        public static Color ColorHSV()
        {
            return ColorHSV(0f, 1f, 0f, 1f, 0f, 1f, 1f, 1f);
        }

        public static Color ColorHSV(float hueMin, float hueMax)
        {
            return ColorHSV(hueMin, hueMax, 0f, 1f, 0f, 1f, 1f, 1f);
        }

        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax)
        {
            return ColorHSV(hueMin, hueMax, saturationMin, saturationMax, 0f, 1f, 1f, 1f);
        }

        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax)
        {
            return ColorHSV(hueMin, hueMax, saturationMin, saturationMax, valueMin, valueMax, 1f, 1f);
        }

        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax, float alphaMin, float alphaMax)
        {
            float h = Mathf.Lerp(hueMin, hueMax, value);
            float s = Mathf.Lerp(saturationMin, saturationMax, value);
            float v = Mathf.Lerp(valueMin, valueMax, value);
            Color color = Color.HSVToRGB(h, s, v, true);
            color.a = Mathf.Lerp(alphaMin, alphaMax, value);
            return color;
        }
    }
}
