/*
 * Carries the dance length, whether the dance may be stopped, and the callback for when it is
 * done, all set through the constructor.
 */
using UnityEngine;

namespace Lornevel
{
	public class ReverseRainDanceStateParameters : IPlayerControllerStateParameters
	{
		public float DanceLength;
		public bool CanStop;

		public System.Action OnDanceDone;

		public ReverseRainDanceStateParameters(float danceLength, bool canStop, System.Action onDanceDone)
		{
			DanceLength = danceLength;
			OnDanceDone = onDanceDone;
			CanStop = canStop;
		}
	}
}
