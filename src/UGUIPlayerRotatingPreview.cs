using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Rotates the attached object with an automatic ease in and out effect.
/// Supports manual rotation with dragging.
/// </summary>
public class UGUIPlayerRotatingPreview : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
  /// <summary>
  /// Last drag delta; Update keeps spinning by it while it decays, giving momentum after release.
  /// </summary>
  Vector2 dragVector = Vector2.zero;

  private Vector2 previousMousePos;
  private bool autoRotate = true;
  private float rotateRestartTime;

  private readonly float autoRotateSpeed = 30f;
  private readonly float camDragSensitivity = .25f;
  private readonly float autoRotateDelay = 2f;
  private readonly float rotateTreshold = .01f;
  private readonly float rotateDiminisher = .9f;
  
  #region MonoBehaviour
  void Update()
  {
    // Auto-rotation resumes 2 seconds after a drag ends; until then the drag momentum plays out.
    if (autoRotate && Time.time > rotateRestartTime)
      transform.Rotate(0, autoRotateSpeed * Time.deltaTime, 0, Space.World); // The auto-rotation
    else if (dragVector.sqrMagnitude > rotateTreshold) // The rotation by swipe / the slight "delay"
    {
      transform.Rotate(0, dragVector.x * camDragSensitivity, 0, Space.World);
      // Each frame keeps 90% of the delta, so momentum stops once its squared length falls to
      // 0.01.
      dragVector *= rotateDiminisher; // This value makes the slight "delay" effect.
    }
  }
  #endregion

  #region IDragHandler Members

  public void OnDrag(PointerEventData eventData)
  {
    // Previous minus current, so dragging right turns the model the opposite way to the x delta
    // sign.
    dragVector = previousMousePos - eventData.position;

    if (dragVector.sqrMagnitude > rotateTreshold)
      transform.Rotate(0, dragVector.x * camDragSensitivity, 0, Space.World);

    previousMousePos = eventData.position;
  }

  #endregion

  #region IBeginDragHandler Members

  public void OnBeginDrag(PointerEventData eventData)
  {
    autoRotate = false;
    previousMousePos = eventData.position;
  }

  #endregion

  #region IEndDragHandler Members

  public void OnEndDrag(PointerEventData eventData)
  {
    rotateRestartTime = Time.time + autoRotateDelay;
    autoRotate = true;
  }

  #endregion
}
