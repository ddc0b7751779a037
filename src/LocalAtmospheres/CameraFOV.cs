/*
 * Blends the player camera's field of view between its starting value and the target of each
 * active atmosphere. Each target is weighted by that atmosphere's share, and the starting value
 * fills whatever share remains.
 */
using Lornevel;
using UnityEngine;

namespace LocalAtmospheres
{
    public class CameraFOV : LocalSettingImpl<CameraFOV>
    {
        /// <summary>
        /// This field is static, so every CameraFOV instance sums into one value, which Apply
        /// writes out and then zeroes.
        /// </summary>
        private static float zeFieldOfView = 0f;
        
        private float startFieldOfView;
        private Camera zeCamera;

        public float targetFieldOfView = 60f; 
        
        private void Start()
        {
            zeCamera = MonoSingleton<GameController>.Instance.PlayerCamera.GetComponent<Camera>();
            startFieldOfView = zeCamera.fieldOfView;
        }

        protected override void DoAdd(float t)
        {
            zeFieldOfView += targetFieldOfView * t;
        }
        
        protected override void Apply(float leftOver)
        {
            // With one atmosphere at weight 0.5, target 90 and start 60, the result is 45 + 30 =
            // 75.
            zeFieldOfView += startFieldOfView * leftOver;
            
            zeCamera.fieldOfView = zeFieldOfView;
            zeFieldOfView = 0f;
        }
        protected override void BackToStart()
        {
            zeCamera.fieldOfView = startFieldOfView;
        }
    }
}
