using UnityEngine;
using UnityEngine.UI;

public class CatapultsCam : MonoBehaviour
{
    //attached to "Main Camera" GameObject

    public static GameObject focusObject;
    public GameObject startupFocusObject;
    public GameObject catapult;
    public bool ignoreFirstClick;

    // define a dead zone on move side 25%.
    public float deadZoneStart = .25f;

    // define a dead zone on both sides 75%.
    public float deadZoneEnd = .75f;
    private float mouseX; // Mausposition in X-Richtung

    private Vector3 cameraSpeed;

    //Max Speed
    public float maxSpeed = 10;

    //Clamp-Grenzen der Cam in TSW-Units
    public Vector2 cameraBounds = Vector2.zero;

    /// <summary>
    /// focusObject is static and shared. Awake overwrites it only when a startup object is set;
    /// otherwise the current value is kept.
    /// </summary>
    void Awake()
    {
        if (startupFocusObject != null)
        {
            focusObject = startupFocusObject;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!CatapultsGame.Exit && !CatapultsGame.titel)
        {
            // liefert 0 am Mausrand aussen - 1280 am Mausrand innen
            mouseX = Input.mousePosition.x;

            if (focusObject != null) // we have a focus, don't hijack camera
            {
                //verschiebe Kameraposition um Objekt nie unter MegaPfeiflinse zu verlieren!
                float clampedX = Mathf.Clamp(focusObject.transform.position.x, 0, float.MaxValue);

                // The target x is clamped at 0, so the camera never follows a focus to the left of
                // x = 0.
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(clampedX, transform.position.y, transform.position.z), maxSpeed * Time.deltaTime);

                // Focus hand-off. While following anything but the catapult, a mouse release right
                // of the left bound sends focus back to the catapult. Once the camera reaches or
                // passes the catapult, or sits exactly on the left bound, focus is released so the
                // player can scroll. ignoreFirstClick swallows the first such event.
                if ((focusObject != catapult && Input.GetMouseButtonUp(0) && transform.position.x > cameraBounds.x)
                    || (focusObject == catapult && (transform.position.x <= catapult.transform.position.x || transform.position.x == cameraBounds.x)))
                {
                    if (ignoreFirstClick)
                    {
                        ignoreFirstClick = false;
                    }
                    else if (focusObject != catapult)
                    {
                        focusObject = catapult;
                    }
                    else
                    {
                        // we reached our destination, release focus to allow scrolling again
                        focusObject = null;
                    }
                }
                ShowArrows(0);
            }
            else // no focus object selected, user scrolling
            {
                // Example: width 1280, zones 0.25/0.75. The left zone is 0–320 px, and at 160 px
                // the factor is 1 - 160/320 = 0.5. The right zone starts at 960 px, and at 1120 px
                // the factor is (1120 - 960)/320 = 0.5.
                float normMouseX = mouseX / (float)Screen.width;
                float sMultiplicator = 0; //sMulitplicator is the desired speed going from 0 to one, the movement of the camera is determined by the distance of the cursor from the center. The further away the faster.
                // reset our speed. we assume no movement first
                cameraSpeed.x = 0;

                // only move camera on scrolling area
                if (normMouseX < deadZoneStart) // movement left side
                {
                    // Scrolling stops at the bounds (x is the minimum, y the maximum) and once no
                    // shots remain.
                    if (transform.position.x > cameraBounds.x && CatapultsGame.ballsLeft > 0)
                    {
                        sMultiplicator = 1 - (mouseX / (deadZoneStart * Screen.width)); // value between 0 and 1
                        cameraSpeed.x = maxSpeed * sMultiplicator * (-1) * Time.deltaTime; // max units per second
                    }
                }
                else if (normMouseX > deadZoneEnd) // movement right side
                {
                    if (transform.position.x < cameraBounds.y && CatapultsGame.ballsLeft > 0)
                    {
                        //subtracts the dead zone from the mouse x position
                        //and scales the percentage the mouse is away from the center
                        float s = deadZoneEnd * (float)Screen.width; // the maximum percentage not in our deadzone
                        sMultiplicator = (mouseX - s) / ((float)Screen.width - s); // percentage outside our dead zone
                        cameraSpeed.x = maxSpeed * sMultiplicator * Time.deltaTime; // max units per second
                    }
                }

                // move our camera mod our given speed
                transform.position += cameraSpeed;
                // The arrows show the sign of this frame's movement. Zero movement hides both.
                ShowArrows(cameraSpeed.x);
            }
        }//if Exit
    } //Update()

    void ShowArrows(float movement)
    {
        if (!CatapultsGame.Exit && !CatapultsGame.titel)
        {
            if (CatapultsGame.arrowR != null)
            {
                CatapultsGame.arrowR.SetActive(movement > 0);
            }

            if (CatapultsGame.arrowL != null)
            {
                CatapultsGame.arrowL.SetActive(movement < 0);
            }
        }
    }
} //Catapults Cam
