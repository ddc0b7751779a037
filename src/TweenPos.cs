using UnityEngine;

/// <summary>
/// Slides its object between two local positions: Toggle moves it to the other one.
/// </summary>
public class TweenPos : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 0.5f;

    private bool _atTo;

    public void Toggle()
    {
        _atTo = !_atTo;
        iTween.MoveTo(gameObject, iTween.Hash(iTweenX.position, _atTo ? to : from, iTweenX.time, duration, iTweenX.easeType, iTween.EaseType.easeInOutCubic, iTweenX.islocal, true));
    }
}
