/*
 * Lets the player move this object up and down with the pointer and then drop a prize through a
 * chute. A click toggles follow mode. While that mode is on, Update keeps this object on the depth
 * object's x and z and takes its y from the pointer. A later left mouse press leaves the mode,
 * restores the camera height and plays the chute animation. Once that animation stops, an enlarged
 * teddy is spawned at the spawn point.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ArcadiaGrijperBehaviour : MonoBehaviour, IPointerClickHandler
{
    Camera UseThisCamera;
    public GameObject UseThisAsDepth;
    bool isClicked;
    public GameObject ChuteAnimation;
    public AnimationClip TheClip;
    public GameObject Teddybear;
    public Transform teddySpawnpoint;
    bool ChuteActivated;

    void Start()
    {
        UseThisCamera = Camera.main;

        if (ChuteAnimation != null && TheClip != null)
        {
            // The chute clip is enabled at time zero, sampled once and disabled again. This poses
            // the chute on the clip's first frame without playing it.
            AnimationState state = ChuteAnimation.GetComponent<Animation>()[TheClip.name];
            state.normalizedTime = 0;
            state.enabled = true;

            ChuteAnimation.GetComponent<Animation>().Sample();
            state.enabled = false;
        }
    }

    void OnClick()
    {
        // Entering follow mode lowers the camera to 0.4. Toggling off with a second click leaves
        // the camera height unchanged.
        isClicked = !isClicked;
        var camera = UseThisCamera.GetComponent<SPPlayerCamera>();
        if (isClicked)
            camera.height = 0.4f;
    }   

    void Update()
    {
        // The flag is set only when the chute starts playing. It is cleared before spawning, so
        // the spawn happens once per play.
        if (ChuteActivated && !ChuteAnimation.GetComponent<Animation>().isPlaying)
        {
            ChuteActivated = false;

            if (Teddybear != null && teddySpawnpoint != null)
            {
                GameObject newTeddy = Instantiate(Teddybear, teddySpawnpoint.transform.position, teddySpawnpoint.transform.rotation);
                newTeddy.transform.localScale *= 2.5f;
            }
        }

        if (isClicked)
        {
            if (Camera.main != null && UseThisAsDepth != null)
            {
                // The distance from the camera to the depth object is passed as z, so the pointer
                // is projected onto a point at that distance. Only the y of that point is kept.
                var pointerY = UseThisCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Vector3.Distance(UseThisAsDepth.transform.position, UseThisCamera.transform.position))).y;
                transform.position = new Vector3(UseThisAsDepth.transform.position.x, pointerY, UseThisAsDepth.transform.position.z);
            }

            // The press that ends follow mode also sets the camera height back to 0.8 and starts
            // the chute.
            if (Input.GetMouseButtonDown(0))
            {
                isClicked = false;

                UseThisCamera.GetComponent<SPPlayerCamera>().height = 0.8f;

                if (ChuteAnimation != null)
                {
                    ChuteAnimation.GetComponent<Animation>().Play();
                    ChuteActivated = true;
                }
            }
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        // Marks the event as used after handling the click.
        eventData.Use();
    }
}
