// Stand-in for Unity Standard Assets' ScreenOverlay image effect: holds its intensity.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ScreenOverlay : MonoBehaviour
    {
        public float intensity = 1f;
    }
}
