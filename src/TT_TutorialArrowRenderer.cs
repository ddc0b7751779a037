/*
 * Draws a tutorial arrow on a UI canvas using a two-point LineRenderer and a separate arrowhead
 * object. DrawArrow turns the target into a screen point, then into this RectTransform's local
 * space. It then picks the start anchor on the side facing the target. The line end is pulled back
 * along the direction by the head size plus the arrow's distance to keep, and the head is placed
 * and rotated there.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public sealed class TT_TutorialArrowRenderer : MonoBehaviour
{
  /// <summary>
  /// Gap distances in local UI units that callers pass as DistanceToKeep; the level three tutorial
  /// uses DistanceCharacters.
  /// </summary>
  public static float DistanceTokens = 75f;
  public static float DistanceCharacters = 100f;
  public static float DistanceAbilities = 100f;
  public static float DistanceObjectsInScene = 25f;

  private LineRenderer _line;
  private Vector2 _fromPos;
  private Vector2 _toPos;
  public GameObject arrowHead;

  public RectTransform leftStartPosition;
  public RectTransform rightStartPosition;
  public RectTransform topStartPosition;
  public RectTransform bottomStartPosition;
  public RectTransform centerStartPosition;
  private static readonly float SizeHead = 10f;


  private void Awake()
  {
    _line = GetComponent<LineRenderer>();

    // Vector3.back becomes (0, 0) as a Vector2 because the z component is dropped.
    _fromPos = Vector3.back;
    _toPos = Vector3.back;
  }

  public void DrawArrow(TT_Tutorial_Arrow arrow)
  {
    var rectTransform = transform as RectTransform;
    // Requires a Canvas among the parents; its camera drives the screen-to-local conversion.
    var camera = rectTransform.GetComponentInParent<Canvas>().worldCamera;

    RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, GetPositionForArrow(arrow.To), camera, out _toPos);

    _fromPos = GetStartPos(_toPos, rectTransform);

    var direction = (_toPos - _fromPos).normalized;

    // Example: with the target 200 units to the right, a head size of 10 and DistanceToKeep 100,
    // the line ends 110 units short, at x = 90 from the start.
    var end = _toPos - direction * (SizeHead + arrow.DistanceToKeep);
    _line.SetPosition(0, _fromPos);
    _line.SetPosition(1, new Vector3(end.x, end.y, 0));

    arrowHead.transform.localPosition = end;
    // Turns the head's up axis onto the direction of travel.
    arrowHead.transform.localRotation = Quaternion.FromToRotation(Vector3.up, direction);
  }

  private Vector2 GetStartPos(Vector3 endPos, RectTransform rectTransform)
  {
    // Target offset from the center anchor. The dominant axis picks the side: (300, -50) gives
    // right and (20, -80) gives bottom. A tie goes to top or bottom.
    var endPosUI = endPos - rectTransform.InverseTransformPoint(centerStartPosition.position);
    RectTransform startPos;
    if (Mathf.Abs(endPosUI.x) > Mathf.Abs(endPosUI.y))
    {
      if (endPosUI.x > 0)
      {
        startPos = rightStartPosition;
      }
      else
      {
        startPos = leftStartPosition;
      }
    }
    else
    {
      if (endPosUI.y > 0)
      {
        startPos = topStartPosition;
      }
      else
      {
        startPos = bottomStartPosition;
      }
    }

    return rectTransform.InverseTransformPoint(startPos.position);
  }

  private static Vector2 GetPositionForArrow(Transform goal)
  {
    var rectTransform = goal as RectTransform;

    Vector2 screenPoint;
    // UI targets are projected with their own canvas camera; any other object uses Camera.main.
    if (rectTransform)
    {
      var camera = rectTransform.GetComponentInParent<Canvas>().worldCamera;

      screenPoint = RectTransformUtility.WorldToScreenPoint(camera, goal.position);
    }
    else
    {
      screenPoint = Camera.main.WorldToScreenPoint(goal.position);
    }

    return screenPoint;
  }
}
