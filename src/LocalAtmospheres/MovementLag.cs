/*
 * When the player camera is an SPPlayerCamera, adds to its movementLag the weighted sum of each
 * active atmosphere's heightLag, on top of the lag read at Start. Contributions gather in a static
 * total that Apply writes out and zeroes once per round. BackToStart puts the recorded lag back.
 */
using Lornevel;
using UnityEngine;

namespace LocalAtmospheres
{
    public class MovementLag : LocalSettingImpl<MovementLag>
    {
        private static float zeLag = 0f;
        
        private float startLag;
        public float heightLag;
        
        private void Start()
        {
            // For any other camera type, startLag stays 0 and Apply writes nothing.
            var playerCamera = MonoSingleton<GameController>.Instance.PlayerCamera as SPPlayerCamera;
            if (playerCamera != null)
            {
                startLag = playerCamera.movementLag;
            }
        }

        protected override void DoAdd(float t)
        {
            zeLag += heightLag * t;
        }

        protected override void Apply(float leftOver)
        {
            zeLag += startLag;
            
            var playerCamera = MonoSingleton<GameController>.Instance.PlayerCamera as SPPlayerCamera;
            if (playerCamera != null)
            {
                playerCamera.movementLag = zeLag;
            }
            zeLag = 0f;
        }
        protected override void BackToStart()
        {
            // Tolerates the GameController singleton being gone when the reset happens.
            if (MonoSingleton<GameController>.Instance != null)
            {
                var playerCamera = MonoSingleton<GameController>.Instance.PlayerCamera as SPPlayerCamera;
                if (playerCamera != null)
                {
                    playerCamera.movementLag = startLag;
                }
            }
        }
    }
}
