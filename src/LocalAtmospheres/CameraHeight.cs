/*
 * When the player camera is an SPPlayerCamera, offsets its height by the weighted sum of every
 * active atmosphere's heightOffset, added to the height read at Start. The shared static total is
 * filled by DoAdd, written once per round in Apply and then zeroed. BackToStart restores the
 * recorded height.
 */
using Lornevel;
using UnityEngine;

namespace LocalAtmospheres
{
    public class CameraHeight : LocalSettingImpl<CameraHeight>
    {
        private static float zeHeight = 0f;
        
        private float startHeight;
        public float heightOffset;
        
        private void Start()
        {
            // If the camera is not an SPPlayerCamera, startHeight stays 0 and Apply writes
            // nothing.
            var playerCamera = MonoSingleton<GameController>.Instance.PlayerCamera as SPPlayerCamera;
            if (playerCamera != null)
            {
                startHeight = playerCamera.height;
            }
        }

        protected override void DoAdd(float t)
        {
            zeHeight += heightOffset * t;
        }

        protected override void Apply(float leftOver)
        {
            zeHeight += startHeight;
            
            var playerCamera = MonoSingleton<GameController>.Instance.PlayerCamera as SPPlayerCamera;
            if (playerCamera != null)
            {
                playerCamera.height = zeHeight;
            }
            zeHeight = 0f;
        }
        protected override void BackToStart()
        {
            // Checks the GameController singleton first, so a reset while it is gone does nothing.
            if (MonoSingleton<GameController>.Instance != null)
            {
                var playerCamera = MonoSingleton<GameController>.Instance.PlayerCamera as SPPlayerCamera;
                if (playerCamera != null)
                {
                    playerCamera.height = startHeight;
                }
            }
        }
    }
}
