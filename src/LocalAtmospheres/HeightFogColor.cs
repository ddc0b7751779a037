/*
 * Blends the fog colour of a HeightFogController from its starting value toward the target colours
 * of the active atmospheres. It weights them as FogColor does, but writes to the controller
 * instead of the global render settings.
 */
using Lornevel;
using UnityEngine;

namespace LocalAtmospheres
{
    public class HeightFogColor : LocalSettingImpl<HeightFogColor>
    {
        private static Color zeColor = Color.black;

        public Color targetColor;
        private Color startColor;
        
        public HeightFogController heightFogController;
        
        private void Start()
        {
            // An assigned controller is used as is; otherwise the first one found in the scene is
            // taken.
            if (heightFogController == null)
            {
                heightFogController = FindObjectOfType<HeightFogController>();
            }
            if (heightFogController == null)
            {
                Debug.LogError("Failed to find a height fog controller. Remove this setting from the local atmosphere or add a height fog controller.");
                enabled = false;
            }
            startColor = heightFogController.fogColor;
        }

        protected override void DoAdd(float t)
        {
            zeColor += targetColor * t;
        }

        protected override void Apply(float leftOver)
        {
            // The start colour fills the weight the atmospheres leave unused, so at full weight
            // only the targets count.
            zeColor += startColor * leftOver;
            
            heightFogController.fogColor = zeColor;
            zeColor = Color.black;
        }
        protected override void BackToStart()
        {
            heightFogController.fogColor = startColor;
        }
    }
}
