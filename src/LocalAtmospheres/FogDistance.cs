/*
 * Moves the global fog start and end distances by weighted offsets from the active atmospheres.
 * Both distances go through the same DoAdd and Apply, so they always change together. Each is
 * built as its starting value plus the sum of offset times weight, without using the leftover
 * share.
 */
using Lornevel;
using UnityEngine;

namespace LocalAtmospheres
{
    public class FogDistance : LocalSettingImpl<FogDistance>
    {
        private static float zeStartDistance = 0f;
        
        private float startStartDistance;
        public float startDistanceOffset;

        private static float zeEndDistance = 0f;
        
        private float startEndDistance;
        public float endDistanceOffset;

        private void Start()
        {
            // Captures the scene's fog distances once, and BackToStart returns to these values.
            startStartDistance = RenderSettings.fogStartDistance;
            startEndDistance = RenderSettings.fogEndDistance;
        }

        protected override void DoAdd(float t)
        {
            zeStartDistance += startDistanceOffset * t;
            zeEndDistance += endDistanceOffset * t;
        }

        protected override void Apply(float leftOver)
        {
            zeStartDistance += startStartDistance;
            zeEndDistance += startEndDistance;
            
            RenderSettings.fogStartDistance = zeStartDistance;
            RenderSettings.fogEndDistance = zeEndDistance;
            // Both totals are zeroed so the next round of contributions starts from nothing.
            zeStartDistance = zeEndDistance = 0f;
        }
        protected override void BackToStart()
        {
            RenderSettings.fogStartDistance = startStartDistance;
            RenderSettings.fogEndDistance = startEndDistance;
        }
    }
}
