using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A clock hand dragged around its pivot by the mouse; angle is the local z rotation in degrees, 0
/// meaning 12 o'clock.
/// </summary>
public class KnightPendulumDial : MonoBehaviour, IPointerDownHandler
{
    public bool draggable;

    bool dragging;    
    float angle;


    public int PointingTo
    {
        get
        {
            // Counter-clockwise degrees map to hours, e.g. angle 270 gives 3, minus 0.5, so 2.5
            // truncates and becomes hour 3.
            float hr = ToBase12(angle) - 0.5f;
            // Angles near 360 give a small negative value, which is counted as hour 12.
            if (hr < 0)
                hr = 11;
            return (int) hr + 1;
        }
    }

    float ToBase12(float dialRotation)
    {
        return ((360f - dialRotation) / 360f) * 12f;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (draggable)
            dragging = true;
    }

    void Update()
    {
        // Releasing the mouse anywhere ends the drag, not only over this hand.
        if (Input.GetMouseButtonUp(0))
            dragging = false;

        if (!dragging)
            return;

        //First we calculate the position relative to the camera of our hands position relative from the mouse.
        Vector3 hands2D = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 direction = Input.mousePosition - hands2D;
        
        //Then we'll calculate the angle between two vectors. With a special trick is possible to get a range from 0 to 360.
        angle = Vector2.Angle(Vector2.up, direction);
        // Vector2.Angle alone gives 0 to 180; pointing right of up mirrors it into 180 to 360,
        // e.g. straight right gives 270.
        bool isLeftOfY = Vector2.Angle(Vector2.right, direction) > 90;
        angle = isLeftOfY ? angle : 180 + (180 - angle);

        //Then we just apply our new angle as the local rotation.
        transform.localRotation = Quaternion.Euler(0, 0, angle);
    }

    /// <summary>
    /// Update the angle of the dial to relate to the given hour number.
    /// </summary>     
    public void SetDial(int hourMark)
    {
        // Hour 3 gives 270 degrees; hour 12 and hour 0 both give 0.
        angle = 360f - ((float)hourMark / 12f) * 360f;
        transform.localRotation = Quaternion.Euler(0, 0, angle);
    }
}
