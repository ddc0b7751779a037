/*
 * While the player is inside this trigger, the main camera is tweened to targetcam's position and
 * field of view, and the player camera script is turned off. On exit the camera tweens back to the
 * saved values, and the script is turned on again once the tween time has passed.
 */
using UnityEngine;


public class DiscothecaCameraTrigger : MonoBehaviour {
    public Camera targetcam;

    /// <summary>
    /// Position and field of view saved on entry, so exit can return to them.
    /// </summary>
    Vector3 oriPos;
    float originalfov;
    bool isInside;

    float transitionTime = 1.0f;


    void OnTriggerEnter(Collider other) {
        if (other.gameObject != Lornevel.MonoSingleton<GameController>.Instance.Player) {
            return;
        }

        if (targetcam == null) {
            return;
        }

        // Guards against a second entry overwriting the saved values with ones taken
        // mid-transition.
        if (!isInside) {
            isInside = true;

            oriPos = Camera.main.transform.position;
            originalfov = Camera.main.fieldOfView;

            Transform targetTransform = targetcam.transform;

            iTween.MoveTo(Camera.main.gameObject, targetTransform.position, transitionTime);
            // ValueTo only produces numbers; changeFOV receives each interpolated value and writes
            // it to the main camera.
            iTween.ValueTo(Camera.main.gameObject, iTween.Hash("from", originalfov, "to", targetcam.fieldOfView, "time", transitionTime, "onupdate", "changeFOV", "onupdatetarget", this.gameObject));

            // Stops SPPlayerCamera from moving the camera while the tween runs.
            Camera.main.GetComponent<SPPlayerCamera>().enabled = false;

        }


    }

    void EnablePlayerCamera() {

        Camera.main.GetComponent<SPPlayerCamera>().enabled = true;

    }

    void changeFOV(float newValue) {
        Camera.main.fieldOfView = newValue;
    }

    void OnTriggerExit(Collider other) {
        if (other.gameObject != Lornevel.MonoSingleton<GameController>.Instance.Player) {
            return;
        }

        isInside = false;

        Camera cam = Camera.main;

        iTween.MoveTo(cam.gameObject, oriPos, transitionTime);
        iTween.ValueTo(cam.gameObject, iTween.Hash("from", targetcam.fieldOfView, "to", originalfov, "time", transitionTime, "onupdate", "changeFOV", "onupdatetarget", this.gameObject));

        // Delayed by the tween time so SPPlayerCamera does not move the camera during the return
        // tween.
        Invoke("EnablePlayerCamera", transitionTime);



    }


}
