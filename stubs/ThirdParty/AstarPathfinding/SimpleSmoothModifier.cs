// Stand-in for the A* Pathfinding Project's SimpleSmoothModifier: holds its smoothing settings; straight paths need no smoothing.
using UnityEngine;

namespace Pathfinding
{
    public class SimpleSmoothModifier : MonoBehaviour
    {
        public enum SmoothType
        {
            Simple,
            Bezier,
            OffsetSimple,
            CurvedNonuniform,
        }

        public SmoothType smoothType = SmoothType.Simple;
        public int subdivisions = 2;
        public int iterations = 2;
        public float strength = 0.5f;
        public bool uniformLength = true;
        public float maxSegmentLength = 2f;
        public float bezierTangentLength = 0.4f;
        public float offset = 0.2f;
    }
}
