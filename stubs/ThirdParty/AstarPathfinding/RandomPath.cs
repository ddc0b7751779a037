// Stand-in for the A* Pathfinding Project's RandomPath: a path of a given length in a random direction, optionally leaning toward an aim point.
using UnityEngine;

namespace Pathfinding
{
    public class RandomPath : ABPath
    {
        /// <summary>Length of the path in path cost, 1000 for each world unit.</summary>
        public int searchLength;

        /// <summary>Point the path leans toward, by aimStrength.</summary>
        public Vector3 aim;

        /// <summary>0 is no lean; 1000 or more heads straight for aim.</summary>
        public float aimStrength;

        public static RandomPath Construct(Vector3 start, int length, OnPathDelegate callback = null)
        {
            RandomPath p = new RandomPath();
            p.startPoint = start;
            p.searchLength = length;
            p.callback = callback;
            return p;
        }

        internal override void Calculate()
        {
            float angle = Random.Range(0f, 2f * Mathf.PI);
            Vector3 direction = new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle));
            Vector3 toAim = new Vector3(aim.x - startPoint.x, 0f, aim.z - startPoint.z);
            if (aimStrength > 0f && toAim.sqrMagnitude > 0f)
            {
                float lean = Mathf.Clamp01(aimStrength / Int3.Precision);
                direction = Vector3.Lerp(direction, toAim.normalized, lean).normalized;
            }
            endPoint = startPoint + direction * (searchLength / (float)Int3.Precision);
            SetStraight(startPoint, endPoint);
        }
    }
}
