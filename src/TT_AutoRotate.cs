/*
 * Turns the object in world space by rotationVector times an angle that grows with speed, dir and
 * TT_Time.DeltaTime, applied in whole multiples of step when step is nonzero.
 */
using UnityEngine;

public class TT_AutoRotate : MonoBehaviour 
{
	public Vector3 rotationVector;
	public int dir = 1;
	public float speed = 60f;
	[Range(0, 360)]
	public int step;

	float _savedUpRotation;

	bool _rotating = true;

	void Update () 
	{
		if (!_rotating)
		{
			return;
		}
		
		_savedUpRotation += speed * TT_Time.DeltaTime * dir;
	
		var rot = 0f;
		if (step != 0)
		{
			// Example: step 15 and an accumulated 40 give 2 whole steps, so rot is 30 and 10
			// carries into the next frame.
			var remainder = (int)(_savedUpRotation / step);
			rot = remainder * step;
			_savedUpRotation -= rot;
		}
		else
		{
			rot = _savedUpRotation;
			_savedUpRotation = 0f;
		}
		transform.Rotate(rotationVector * rot, Space.World);
	}
}
