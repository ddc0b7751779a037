/*
 * Blends the global fog colour from its starting value toward the target colours of the active
 * atmospheres, weighted by each atmosphere's share.
 */
using Lornevel;
using UnityEngine;

namespace LocalAtmospheres
{
    public class FogColor : LocalSettingImpl<FogColor>
    {
        private static Color zeColor = Color.black;

        public Color targetColor;
        private Color startColor;
        
        private void Start()
        {
            startColor = RenderSettings.fogColor;
        }

        protected override void DoAdd(float t)
        {
            zeColor += targetColor * t;
        }

        protected override void Apply(float leftOver)
        {
            // Colours add per channel, alpha included: red at weight 0.25 plus a blue start at
            // 0.75 gives (0.25, 0, 0.75, 1).
            zeColor += startColor * leftOver;
            
            RenderSettings.fogColor = zeColor;
            zeColor = Color.black;
        }
        protected override void BackToStart()
        {
            RenderSettings.fogColor = startColor;
        }
    }
}
