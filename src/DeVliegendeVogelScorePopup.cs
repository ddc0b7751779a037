/*
 * Pops a score label into view: on each enable it grows from zero to full size in 0.25 seconds
 * with an ease-out, then shrinks back to zero over 0.5 seconds with an ease-in.
 */
using UnityEngine;


public class DeVliegendeVogelScorePopup : MonoBehaviour
{
    private float _time;
    private readonly float timeToScaleUp = .25f;
    private readonly float timeToScaleDown = .5f;

    void OnEnable()
    {
        transform.localScale = Vector3.zero;
        _time = 0;
    }

    void Update()
    {
        _time += Time.deltaTime;
        if (_time < timeToScaleUp)
        {
            float t = _time / timeToScaleUp;

            // 1 − (1 − t)² eases out; at 0.125 seconds t is 0.5 and the scale is 0.75.
            t = 1 - t;
            t *= t;
            t = 1 - t;

            transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, t);
        }
        else
        {
            // After 0.75 seconds t passes 1, and Vector3.Lerp clamps it, so the label stays at
            // zero scale.
            float t = (_time - timeToScaleUp) / timeToScaleDown;
            t *= t;
            transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, t);
        }

    }
}
