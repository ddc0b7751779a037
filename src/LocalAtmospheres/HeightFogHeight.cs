/*
 * Blends three values of a HeightFogController (fog height, start and end) from their starting
 * values toward each active atmosphere's targets. Each value has its own static total, which DoAdd
 * grows by target times weight. Apply adds the start times the leftover share, writes the result
 * to the controller and zeroes the total. BackToStart writes the three recorded values back.
 */
using Lornevel;
using UnityEngine;

namespace LocalAtmospheres
{
    public class HeightFogHeight : LocalSettingImpl<HeightFogHeight>
    {
        private static float zeHeight = 0f;

        public float targetHeight;
        private float startHeight;
        
        private static float zeStart = 0f;

        public float targetStart;
        
        private float startStart;
        
        private static float zeEnd = 0f;

        public float targetEnd;
        
        private float startEnd;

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
            startHeight = heightFogController.fogHeight;
            startStart = heightFogController.fogStart;
            startEnd = heightFogController.fogEnd;
        }

        protected override void DoAdd(float t)
        {
            zeHeight += targetHeight * t;
            zeStart += targetStart * t;
            zeEnd += targetEnd * t;
        }

        protected override void Apply(float leftOver)
        {
            // With a target height of 20 at weight 0.6 and a start of 10 with leftover 0.4, the
            // result is 12 + 4 = 16.
            zeHeight += startHeight * leftOver;
            heightFogController.fogHeight = zeHeight;
            zeHeight = 0f;
            
            zeStart += startStart * leftOver;
            heightFogController.fogStart = zeStart;
            zeStart = 0f;
            
            zeEnd += startEnd * leftOver;
            heightFogController.fogEnd = zeEnd;
            zeEnd = 0f;
        }
        protected override void BackToStart()
        {
            heightFogController.fogHeight = startHeight;
            heightFogController.fogEnd = startEnd;
            heightFogController.fogStart = startStart;
        }
    }
}
