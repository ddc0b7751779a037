/*
 * Shifts the player camera's near and far clip planes by weighted offsets. DoAdd adds each
 * setting's weighted share to static sums shared by all instances. Apply adds the camera's
 * starting values, writes the result and clears the sums, so each round of DoAdd calls needs one
 * Apply.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

namespace LocalAtmospheres
{
	public class CameraClipping : LocalSettingImpl<CameraClipping>
	{
		public float nearOffset = 0.3f;
		public float farOffset = 60.0f;
		
		private static float zeNear = 0;
		private static float zeFar = 0;

		private float startNear;
		private float startFar;
		
		private Camera zeCamera;

		void Start()
		{
			zeCamera = GameController.Instance.PlayerCamera.GetComponent<Camera>();

			startNear = zeCamera.nearClipPlane; 
			startFar  = zeCamera.farClipPlane;
		}

		protected override void DoAdd(float t)
		{
			zeNear += nearOffset*t;
			zeFar  += farOffset*t;
		}

		protected override void Apply(float leftOver)
		{
			zeNear += startNear;
			zeFar  += startFar;
			
			zeCamera.nearClipPlane = zeNear;
			zeCamera.farClipPlane  = zeFar;

			zeNear = zeFar = 0;
		}

		protected override void BackToStart()
		{
			if(GameController.Instance != null)
			{
				zeCamera.nearClipPlane = startNear;
				zeCamera.farClipPlane = startFar;
			}
		}
	}
}
