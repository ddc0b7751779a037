/*
 * Shakes the object's local position around a rest point. Shake sets how many moves to make, how
 * far they go and how fast. LateUpdate steps toward each target and picks the next one when it is
 * close.
 */
using UnityEngine;

public class MasterMindCameraShake : MonoBehaviour
{
	public bool allowXShake = true;
	public bool allowYShake = true;
	public bool allowZShake;

	private bool _isShaking;
	private int _shakeCount;
	private float _shakeIntensity;
	private float _shakeSpeed;
	private Vector3 _basePosition;
	private Vector3 _nextShakePosition;
	private readonly float _snapDistance = 0.25f;

	private void Awake()
	{
		// The rest point is captured once here, so moving the object later does not change where a
		// shake settles.
		_basePosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
		_nextShakePosition = Vector3.zero;
	}

	private void LateUpdate()
	{
		if (_isShaking)
		{
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, _nextShakePosition, Time.deltaTime * _shakeSpeed);

			var distance = transform.localPosition - _nextShakePosition;
			var distanceSpr = distance.sqrMagnitude;

			// Squared lengths are compared, so a target counts as reached within 0.25 units.
			if (distanceSpr < (_snapDistance * _snapDistance))
			{
				_shakeCount--;

				// Example: with 3 shakes the object visits two random points, then returns to the
				// rest point, then snaps exactly onto it.
				if (_shakeCount <= 0)
				{
					_isShaking = false;
					transform.localPosition = _basePosition;
				}
				else if (_shakeCount <= 1)
				{
					_nextShakePosition = _basePosition;
				}
				else
				{
					DetermineNextShakePosition();
				}
			}
		}
	}

	public void Shake(float intensity, int shakes, float speed)
	{
		_isShaking = true;
		_shakeCount = shakes;
		_shakeIntensity = intensity;
		_shakeSpeed = speed;

		DetermineNextShakePosition();
	}

	private void DetermineNextShakePosition()
	{
		_nextShakePosition.x = _basePosition.x + (allowXShake ? Random.Range(-_shakeIntensity, _shakeIntensity) : 0);
		_nextShakePosition.y = _basePosition.y + (allowYShake ? Random.Range(-_shakeIntensity, _shakeIntensity) : 0);
		_nextShakePosition.z = _basePosition.z + (allowZShake ? Random.Range(-_shakeIntensity, _shakeIntensity) : 0);
	}
}
