using UnityEngine;

/// <summary>
/// A piece of the Telepolser UI that slides out of the way while the teleport panel is open: it
/// moves between its start anchored position (where it is at Awake) and endPosition.
/// </summary>
public class UGUIHidingTelepolserUI : MonoBehaviour
{
    public Vector2 endPosition;

    private RectTransform _rectTransform;
    private Vector2 _startPosition;

    private void Awake()
    {
        _rectTransform = GetComponent<RectTransform>();
        _startPosition = _rectTransform.anchoredPosition;
    }

    public void MoveToEnd(float time)
    {
        MoveToPoint(endPosition, time);
    }

    public void MoveToStart(float time)
    {
        MoveToPoint(_startPosition, time);
    }

    private void MoveToPoint(Vector2 position, float time)
    {
        iTween.ValueTo(gameObject, iTween.Hash(iTweenX.from, _rectTransform.anchoredPosition, iTweenX.to, position, iTweenX.time, time,
                                               iTweenX.easeType, iTween.EaseType.easeInOutCubic, iTweenX.onUpdateTarget, gameObject, iTweenX.onUpdate, "MoveRectTransform"));
    }

    public void MoveRectTransform(Vector2 position)
    {
        _rectTransform.anchoredPosition = position;
    }
}
