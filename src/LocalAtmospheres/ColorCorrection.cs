/*
 * Shifts the saturation of the player camera's ColorCorrectionCurves effect by the weighted sum of
 * each active atmosphere's saturationOffset, added to the saturation recorded at Start.
 * BackToStart restores the recorded value when the atmospheres reset.
 */
using Lornevel;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace LocalAtmospheres
{
    public class ColorCorrection : LocalSettingImpl<ColorCorrection>
    {
        ColorCorrectionCurves curves;
        
        private static float zeSaturation = 0;
        
        private float startSaturation;
        public float saturationOffset;
   
        private void Start()
        {
            curves = MonoSingleton<GameController>.Instance.PlayerCamera.GetComponent<ColorCorrectionCurves>();
           
            // Without the curves component the setting disables itself and startSaturation stays
            // 0. Apply and BackToStart still check curves for null, because the atmosphere calls
            // them regardless of enabled.
            if (curves == null)
            {
                enabled = false;
                return;
            }
        
            startSaturation = curves.saturation;
        }

        protected override void DoAdd(float t)
        {
            zeSaturation += saturationOffset * t;
        }
        
        protected override void Apply(float leftOver)
        {
            zeSaturation += startSaturation;
           
            if (curves != null)
            {
                curves.saturation = zeSaturation;
            }
            zeSaturation = 0;
        }
        
        protected override void BackToStart()
        {
            if (curves != null)
            {
                curves.saturation = startSaturation;
            }
        }

   
    }
}
