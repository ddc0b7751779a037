using UnityEngine;

public class CameraFollow2D : MonoBehaviour {
    public Transform target;
    private Transform cam;                 // The transform that the camera is attached to.
    public Vector3 offset;

    private void Start()
    {
        cam = this.transform;
    }

    // Update is called once per frame
    void Update () 
    {
		if (target != null)
		{
			// Only x and y follow the target plus offset.
			cam.position = new Vector3(target.position.x + offset.x, target.position.y + offset.y, cam.position.z);
		}
	}

}
