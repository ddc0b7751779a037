/*
 * Shifts the player camera's distance and maximum distance by weighted offsets, but only when that
 * camera is an SPPlayerCamera. DoAdd adds each weighted offset to static sums shared by all
 * instances. Apply adds the starting values and writes the result. BackToStart puts the starting
 * values back.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

namespace LocalAtmospheres
{
	public class CameraDistance : LocalSettingImpl<CameraDistance>
	{
		public float distanceOffset = 0;
		public float maxDistanceOffset = 0;

		private static float zeDistance = 0;
		private static float zeMaxDistance = 0;

		private float startDistance;
		private float startMaxDistance;

		void Start()
		{
			var zeCamera = GameController.Instance.PlayerCamera as SPPlayerCamera;
			if(zeCamera != null)
			{
				startDistance    = zeCamera.distance; 
				startMaxDistance = zeCamera.maxDistance;
			}
		}

		protected override void DoAdd(float t)
		{
			zeDistance += distanceOffset*t;
			zeMaxDistance += maxDistanceOffset*t;
		}

		protected override void Apply(float leftOver)
		{
			// For example, distanceOffset 2 with t 0.5 adds 1, and a starting distance of 5 gives
			// the camera 6.
			zeDistance += startDistance;
			zeMaxDistance += startMaxDistance;
			
			var zeCamera = GameController.Instance.PlayerCamera as SPPlayerCamera;
			if(zeCamera != null)
			{
				zeCamera.distance = zeDistance;
				zeCamera.maxDistance = zeMaxDistance;
			}

			// The sums are cleared even when the camera is not an SPPlayerCamera, so each round
			// starts from zero.
			zeDistance = zeMaxDistance = 0;
		}

		protected override void BackToStart()
		{
			if(GameController.Instance != null)
			{
				var zeCamera = GameController.Instance.PlayerCamera as SPPlayerCamera;
				if(zeCamera != null)
				{
					zeCamera.distance = startDistance;
					zeCamera.maxDistance = startMaxDistance;
				}
			}
		}
	}
}
