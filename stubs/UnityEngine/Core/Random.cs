// Stand-in for the Unity engine: Random, Unity's random numbers (Range, value, points and rotations).
using System;

namespace UnityEngine
{
    public sealed class Random
    {
        private static System.Random s_Random = new System.Random();

        private static int s_Draws;

        private static double Next()
        {
            s_Draws++;
            return s_Random.NextDouble();
        }

        // A number in [0, 1].
        public static float value
        {
            // System.Random.NextDouble never returns 1, so unlike Unity, where value and the float
            // Range can reach their upper bound, this value stays below 1 and Range(min, max)
            // stays below max.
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

        public static Quaternion rotation
        {
            get
            {
                double u1 = Next(), u2 = Next(), u3 = Next();
                double a = Math.Sqrt(1.0 - u1), b = Math.Sqrt(u1);
                return new Quaternion((float)(a * Math.Sin(2 * Math.PI * u2)), (float)(a * Math.Cos(2 * Math.PI * u2)), (float)(b * Math.Sin(2 * Math.PI * u3)), (float)(b * Math.Cos(2 * Math.PI * u3)));
            }
        }
    }
}
