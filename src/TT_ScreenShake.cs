/*
 * Jitters this transform's local position around its Awake position. Shake sets a count, an
 * amplitude and a speed. Each LateUpdate moves toward a random target on the allowed axes, and on
 * arrival the next target is picked. The last leg returns to the base position, and when the count
 * runs out the position is set back exactly.
 */
using UnityEngine;

public class TT_ScreenShake : MonoBehaviour
{
    public bool allowXShake = true;
    public bool allowYShake = true;
	public bool allowZShake = false;

	bool _isShaking;

    private readonly float _snapDistance = 0.25f;
    private int _shakeCount;
    private float _shakeIntensity;
    private float _shakeSpeed;

    private Vector3 _nextShakePosition;
    private Vector3 _basePosition;

    void Awake()
    {
        // The rest position is fixed here, and every shake ends by writing it back.
        _basePosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        _nextShakePosition = Vector3.zero;
    }

    void LateUpdate()
    {
        if (_isShaking)
        {
            // Uses Unity's Time.deltaTime, so the shake ignores TT_Time; speed is in local units
            // per second.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, _nextShakePosition, Time.deltaTime * _shakeSpeed);
            var distance = (transform.localPosition - _nextShakePosition).sqrMagnitude;
            // Arrival means within 0.25 units. Shake(0.2, 5, 10) visits four random targets, then
            // the base, then the count hits 0 and the shake stops.
            if (distance < (_snapDistance * _snapDistance))
            {
                _shakeCount--;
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
        // Calling Shake mid-shake restarts the count and amplitude from wherever the transform
        // currently is.
        _shakeCount = shakes;
        _shakeIntensity = intensity;
        _shakeSpeed = speed;
		DetermineNextShakePosition();
    }

    private void DetermineNextShakePosition()
    {
        // Each allowed axis gets an offset in [-intensity, intensity] around the base; disabled
        // axes stay at the base.
        _nextShakePosition.x = _basePosition.x + (allowXShake ? Random.Range(-_shakeIntensity, _shakeIntensity) : 0);
        _nextShakePosition.y = _basePosition.y + (allowYShake ? Random.Range(-_shakeIntensity, _shakeIntensity) : 0);
        _nextShakePosition.z = _basePosition.z + (allowZShake ? Random.Range(-_shakeIntensity, _shakeIntensity) : 0);
    }
}
