/*
 * Holds the same camera handover code as StoryCamera: Start stores the resting pose and disables
 * the Camera. One coroutine then eases toward the player camera, and the other eases back from it.
 * Both move the camera through iTween, bend a per-frame velocity toward the goal, and ease the
 * field of view along the covered fraction of distance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;

public class UGUIStoryCamera : MonoBehaviour {
    /// <summary>
    /// Stop radius in world units for both loops.
    /// </summary>
    private static readonly float camTweenPositionTreshold = 0.1f;
    
    public float TweenTime { get { return 5f; } }

    /// <summary>
    /// Resting pose captured in Start and used as the target of TweenToSceneCam.
    /// </summary>
    private Vector3 startPos;
    private Vector3 startDir;
    private float startFOV;

    // Use this for initialization
    void Start () {
        startFOV = GetComponent<Camera>().fieldOfView;
        startPos = transform.position;
        startDir = transform.rotation.eulerAngles;
        // The Camera stays disabled until one of the coroutines turns it on.
        GetComponent<Camera>().enabled = false;
    }

    public IEnumerator TweenToPlayerCam()
    {
        var playerCam = GameController.Instance.PlayerCamera;

        Vector3 targetPos = playerCam.transform.position;
        Vector3 targetRotation = playerCam.transform.rotation.eulerAngles;
        float targetFOV = playerCam.GetComponent<Camera>().fieldOfView;
        
        GetComponent<Camera>().enabled = true;

        Vector3 velocity = Vector3.zero;
        // With a zero start speed the eased speed is 0 on every frame, so the position step does
        // nothing and only iTween moves the camera.
        float startMagnitude = 0;
        float startDistance = Vector3.Distance(transform.position, targetPos);

        iTween.MoveTo(this.gameObject, iTween.Hash("position", targetPos, "time", this.TweenTime));
        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", targetRotation, "time", this.TweenTime));
        
        // Timed switch-off after TweenTime, independent of whether the loop has finished.
        Invoke("DisableCamera", TweenTime);
        while (this.enabled)
        {
            float distance = Vector3.Distance(transform.position, targetPos);
            if (distance < camTweenPositionTreshold)
            {
                break;
            }

            Vector3 targetDir = targetPos - transform.position;
            // For example, 4 units left of an 8-unit start gives 0.5.
            float percentageDone = 1f - (distance / startDistance);
            // Turn rate falls from 1 toward 0.3 radians per second as the camera nears the target.
            float turnSpeed = easeInCubic(1, 0.3f, percentageDone);
            Vector3 newDir = Vector3.RotateTowards(velocity, targetDir, turnSpeed * Time.deltaTime, 0);
            newDir = newDir.normalized;

            float easedSpeed = easeInCubic(startMagnitude, 0, percentageDone);

            velocity = newDir * easedSpeed;
            transform.position += velocity;
            GetComponent<Camera>().fieldOfView = easeInCubic(startFOV, targetFOV, percentageDone);
            yield return null;
        }

        // Reached once the camera is within the threshold, or once this component is disabled.
        DisableCamera();
    }

    void DisableCamera()
    {
        GetComponent<Camera>().enabled = false;
    }

    public IEnumerator TweenToSceneCam()
    {
        var playerCam = (SPPlayerCamera)GameController.Instance.PlayerCamera;
        // Starts from exactly where the player camera is, so the view does not jump.
        transform.position = playerCam.transform.position;
        transform.rotation = playerCam.transform.rotation;
        GetComponent<Camera>().fieldOfView = playerCam.GetComponent<Camera>().fieldOfView;
        GetComponent<Camera>().enabled = true;

        Vector3 velocity = playerCam.Velocity;
        // Start speed that easeInCubic brings down to 0 at the goal.
        float startMagnitude = velocity.magnitude;
        float startDistance = Vector3.Distance(transform.position, startPos);

        iTween.MoveTo(this.gameObject, iTween.Hash("position", startPos, "time", this.TweenTime));
        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", startDir, "time", this.TweenTime));

        while (this.enabled)
        {
            float distance = Vector3.Distance(transform.position, startPos);
            // Unlike TweenToPlayerCam, this loop leaves the Camera enabled when it exits.
            if (distance < camTweenPositionTreshold)
            {
                break;
            }

            Vector3 targetDir = startPos - transform.position;
            float percentageDone = 1f - (distance / startDistance);
            float turnSpeed = easeInCubic(1, 0.3f, percentageDone);
            Vector3 newDir = Vector3.RotateTowards(velocity, targetDir, turnSpeed * Time.deltaTime, 0);
            newDir = newDir.normalized;

            float easedSpeed = easeInCubic(startMagnitude, 0, percentageDone);

            velocity = newDir * easedSpeed;
            // Per-frame offset that is not scaled by frame time.
            transform.position += velocity;
            GetComponent<Camera>().fieldOfView = easeInCubic(playerCam.GetComponent<Camera>().fieldOfView, startFOV, percentageDone);
            yield return null;
        }
    }
    
    /// <summary>
    /// Computes start plus (end minus start) times value cubed, so (1, 0.3, 0.5) gives 0.9125.
    /// </summary>
    static float easeInCubic(float start, float end, float value)
    {
        end -= start;
        return end * value * value * value + start;
    }
}
