/*
 * Raises or lowers the intensity of the player camera's ScreenOverlay effect by the weighted
 * intensityOffset of each active atmosphere, added to the intensity recorded at Start.
 */
using Lornevel;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace LocalAtmospheres
{
    public class ScreenOverlayIntensity : LocalSettingImpl<ScreenOverlayIntensity>
    {
        private ScreenOverlay overlay;
        
        private static float zeIntensity = 0;
        
        private float startIntensity;
        public float intensityOffset;
        
        private void Start()
        {
            overlay = MonoSingleton<GameController>.Instance.PlayerCamera.GetComponent<ScreenOverlay>();
            
            // If the camera has no ScreenOverlay, the setting disables itself. Apply and
            // BackToStart still check overlay for null, because the atmosphere calls them
            // regardless of enabled.
            if (overlay == null)
            {
                enabled = false;
                return;
            }
        
            startIntensity = overlay.intensity;
        }

        protected override void DoAdd(float t)
        {
            zeIntensity += intensityOffset * t;
        }

        protected override void Apply(float leftOver)
        {
            // With an offset of 0.4 at weight 0.5 over a start of 1, the result is 0.2 + 1 = 1.2.
            zeIntensity += startIntensity;
           
            if (overlay != null)
            {
                overlay.intensity = zeIntensity;
            }
            zeIntensity = 0;
        }

        protected override void BackToStart()
        {
            if (overlay != null)
            {
                overlay.intensity = startIntensity;
            }
        }
    }
}
