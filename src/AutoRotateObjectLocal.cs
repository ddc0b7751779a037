/*
 * Rotates the object about one local axis: 1 is forward, 2 is up and 3 is right. The rotation can
 * be limited to whole multiples of step degrees. A click can pause the spin and reverse it on
 * resume, and CopyTo puts the same settings on another object.
 */
using UnityEngine;

public class AutoRotateObjectLocal : MonoBehaviour, IClonableBehaviour
{
    [Range(0,360)]
    public int step = 0;
    float _savedUpRotation;
    Vector3 _rotationVector;

    public int dir = 1;
    public float speed = 60;
    public int Axis = 1;
    public bool reactOnClick = true;
    private bool _rotating = true;

    /// <summary>
    /// This runs in the editor and keeps Axis between 1 and 3.
    /// </summary>
    void OnValidate()
    {
        Axis = Mathf.Clamp(Axis, 1, 3);
    }

    void Awake()
    {
        switch(Axis)
        {
            case 1: _rotationVector = Vector3.forward; break;
            case 2: _rotationVector = Vector3.up; break;
            case 3: _rotationVector = Vector3.right; break;
            default: { Debug.LogWarningFormat("The axis {0} is invalid", Axis); _rotationVector = Vector3.zero; break; }
        }
    }

    void Update()
    {
        if(_rotating)
        {
            // The angle accumulates each frame. With a step set, only whole steps are applied and
            // the remainder is kept. For example, with step 15 and 40 accumulated, the object
            // turns 30 and keeps 10. For -40 the cast truncates toward zero, so the object turns
            // -30 and keeps -10.
            _savedUpRotation += speed * Time.deltaTime * dir;

            float newRotation;
            if (this.step != 0)
            {
                var step = (int)(_savedUpRotation / this.step);
                newRotation = step * this.step;
                _savedUpRotation -= newRotation;
            }
            else
            {
                newRotation = _savedUpRotation;
                _savedUpRotation = 0;
            }

            transform.Rotate(_rotationVector * newRotation, Space.Self);
        }
		
	}

    void OnMouseDown()
    {
        if (reactOnClick)
        {
            _rotating = !_rotating;
            if (_rotating) dir = dir < 0 ? 1 : -1;
        }
    }

    public MonoBehaviour CopyTo(GameObject obj)
	{
		var rot = obj.AddComponent<AutoRotateObjectLocal>();
		rot.dir = this.dir;
		rot.speed = this.speed;
		rot.Axis = this.Axis;
		// Awake is called again so the rotation vector matches the copied Axis.
		rot.Awake();
		rot.reactOnClick = this.reactOnClick;
		rot.step = this.step;
		return rot;
	}
}
