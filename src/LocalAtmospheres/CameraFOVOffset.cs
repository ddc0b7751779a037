/*
 * Adds each active atmosphere's field-of-view offset, scaled by its weight, to the camera's
 * starting field of view. Unlike CameraFOV, the start is added in full and the leftover share is
 * ignored.
 */
using Lornevel;
using UnityEngine;

namespace LocalAtmospheres
{
public class CameraFOVOffset : LocalSettingImpl<CameraFOVOffset>
    {
        private static float zeFieldOfView = 0;
        
        private float startFieldOfView;
        private Camera zeCamera;

        public float fieldOfViewOffset = 60f; 
        
        private void Start()
        {
            zeCamera = MonoSingleton<GameController>.Instance.PlayerCamera.GetComponent<Camera>();
            startFieldOfView = zeCamera.fieldOfView;
        }

        protected override void DoAdd(float t)
        {
            zeFieldOfView += fieldOfViewOffset * t;
        }
        
        protected override void Apply(float leftOver)
        {
            // With an offset of 10 at weight 0.5 and a start of 60, the result is 5 + 60 = 65.
            zeFieldOfView += startFieldOfView;
            zeCamera.fieldOfView = zeFieldOfView;
            zeFieldOfView = 0;
        }
        protected override void BackToStart()
        {
            zeCamera.fieldOfView = startFieldOfView;
        }
    }
}
