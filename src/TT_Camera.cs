/*
 * Follows target with SmoothDamp, keeping the height and depth offsets it had at Awake. Each frame
 * it also moves a separately created audio listener to the ground point under the centre of the
 * view.
 */
using UnityEngine;

public class TT_Camera : MonoBehaviour
{
    public Transform target;
    public float smoothTime;

    private float _upOffset;
    private float _backOffset;
    private Vector3 _currentVelocity;

    private AudioListener _listener;

    private Camera _camera;

    void Awake()
    {
        _camera = GetComponentInChildren<Camera>();
        var audioListener = new GameObject("AUDIO_LISTENER");
        _listener = audioListener.AddComponent<AudioListener>();

        // The offsets are captured once, so the scene's starting layout sets the follow distance;
        // x has no offset, so the camera centres on the target's x.
        _upOffset = transform.position.y - target.position.y;
        _backOffset = transform.position.z - target.position.z;
    }

    void Update()
    {
        if (target != null)
        {
            var targetPosition = target.position + new Vector3(0f, _upOffset, 0f) + new Vector3(0f, 0f, _backOffset);
            transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref _currentVelocity, smoothTime);
        }

        if (TT_Controller.Instance != null)
        {
            // ViewportToScreenPoint of (0.5, 0.5) gives the screen centre, which TT_Controller
            // projects onto its ground plane.
            Vector3 groundPosition = TT_Controller.Instance.GetPointOnGround(_camera.ViewportToScreenPoint(new Vector3(0.5f, 0.5f, 0f)));

            _listener.transform.position = groundPosition;
        }
    }
}
