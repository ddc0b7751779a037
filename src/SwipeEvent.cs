/*
 * Turns the first touch's movement into at most one Swipe event per gesture. The first frame with
 * movement records a start point. The next moving frame compares the current position with that
 * point and raises the event for the larger axis. A frame without movement resets both flags.
 */
using UnityEngine;

public class SwipeEvent : MonoBehaviour
{
    public enum SwipeDirection { Up, Down, Right, Left, None };
    public static int minFingers = 1;

    bool swiping = false;
    bool eventSent = false;
    Vector2 lastPosition;

    public static event System.Action<SwipeDirection> Swipe;

	void Update ()
    {
        if (Input.touchCount < minFingers)
        {
            return;
        }
        // A frame where touch 0 did not move ends the gesture, even if the finger is still down.
        if (Input.GetTouch(0).deltaPosition.sqrMagnitude != 0)
        {
            if (!swiping)
            {
                swiping = true;
                lastPosition = Input.GetTouch(0).position;
                return;
            } else if (!eventSent)
            {
                // With no subscribers, no direction is computed and eventSent stays false, so a
                // later subscriber still gets this swipe.
                if (Swipe != null)
                {
                    Vector2 deltaSwipe = Input.GetTouch(0).position - lastPosition;

                    //checks the biggest axis of the swipe for which direction it was in.
                    if (Mathf.Abs(deltaSwipe.x) > Mathf.Abs(deltaSwipe.y))
                    {
                        // Equal axes fall to the vertical branch; a delta of (30, -50) gives Down.
                        if (deltaSwipe.x > 0)
                        {
                            Swipe(SwipeDirection.Right);
                        }
                        else
                        {
                            Swipe(SwipeDirection.Left);
                        }
                    }
                    else
                    {
                        if (deltaSwipe.y > 0)
                        {
                            Swipe(SwipeDirection.Up);
                        }
                        else
                        {
                            Swipe(SwipeDirection.Down);
                        }
                    }
                    eventSent = true;
                }
            }
        }
        else
        {
            swiping = false;
            eventSent = false;
        }
    }
}
