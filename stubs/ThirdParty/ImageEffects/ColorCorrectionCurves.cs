// Stand-in for Unity Standard Assets' ColorCorrectionCurves image effect: holds its saturation.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ColorCorrectionCurves : MonoBehaviour
    {
        public float saturation = 1f;
    }
}
