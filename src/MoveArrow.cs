/*
 * Bobs the arrow back and forth along a diagonal through its starting point, moveDistance away on
 * both axes; movLeft picks which diagonal.
 */
using UnityEngine;

public class MoveArrow : MonoBehaviour
{
    public float moveDistance = 50f;
    public float speed = 10f;
    public bool movLeft = true;
    Vector3 upPosition;
    Vector3 downPosition;
    bool moveUp;
    float timer = 0f;

    void Start()
    {
        // When movLeft is true the diagonal runs from up-right to down-left; when it is false it
        // runs from down-right to up-left.
        if (movLeft)
        {
            upPosition = transform.position;
            upPosition.x += moveDistance;
            upPosition.y += moveDistance;

            downPosition = transform.position;
            downPosition.x -= moveDistance;
            downPosition.y -= moveDistance;
        }
        else
        {
            upPosition = transform.position;
            upPosition.x += moveDistance;
            upPosition.y -= moveDistance;

            downPosition = transform.position;
            downPosition.x -= moveDistance;
            downPosition.y += moveDistance;
        }
    }

    void Update()
    {
        if (moveUp)
        {
            Vector3 p = Vector3.zero;
            timer += Time.deltaTime;
            // Each frame lerps from the current position by timer / speed, a fraction that keeps
            // growing, so the arrow eases in and always arrives; with speed 10 the fraction
            // reaches 1 after 10 seconds.
            p = Vector3.Lerp(transform.position, upPosition, timer / speed);
            transform.position = p;
            Vector3 diff = (transform.position - upPosition);
            float distanceSquared = diff.sqrMagnitude;

            // A squared distance under 0.1, about 0.32 units, counts as arrived; the direction
            // then flips and the timer restarts.
            if (distanceSquared < 0.1f)
            {
                moveUp = false;
                timer = 0f;
            }
        }
        else
        {
            Vector3 p = Vector3.zero;
            timer += Time.deltaTime;
            p = Vector3.Lerp(transform.position, downPosition, timer / speed);
            transform.position = p;
            Vector3 diff = (transform.position - downPosition);
            float distanceSquared = diff.sqrMagnitude;

            if (distanceSquared < 0.1f)
            {
                moveUp = true;
                timer = 0f;
            }
        }
    }    
}
