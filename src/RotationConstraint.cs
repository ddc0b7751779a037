using UnityEngine;

/// <summary>
/// Copies toCopy's rotation every frame, optionally keeping the rotation offset from Start.
/// </summary>
public class RotationConstraint : MonoBehaviour {
    public GameObject toCopy;
    public bool offset;
    private Vector3 myEulerAngle;
	
	void Start () {
        // The offset is the difference of Euler angles at Start, so toCopy must be set by then.
        myEulerAngle = transform.rotation.eulerAngles - toCopy.transform.rotation.eulerAngles;
	}
	
	void Update () {
        if(!toCopy) return;
        transform.rotation = toCopy.transform.rotation * (offset?Quaternion.Euler(myEulerAngle):Quaternion.identity);
	}
}
