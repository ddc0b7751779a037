using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Slides the panel between its start, hover and end anchored positions with iTween.
/// </summary>
public class UGUITeleportPanel : MonoBehaviour {
  private const float timeToOpenAndClose = 0.3f;
  private const float timeForHoverAnimation = 0.1f;

  public Vector2 hoverPosition;
  public Vector2 endPosition;
  public List<UGUIHidingTelepolserUI> movingUI;
  public Transform openCloseButtonTransform;
  public RectTransform TeleportPanelRectTransform;

  /// <summary>
  /// _closing blocks hover moves until the close tween completes, so a hover tween never overrides
  /// the slide back.
  /// </summary>
  private bool _open = false;
  private bool _closing = false;
  private RectTransform _rectTransform;
  private Vector2 _startPosition;
  private readonly Quaternion openCloseButtonUpwards = Quaternion.identity;
  private readonly Quaternion openCloseButtonDownwards = Quaternion.Euler(0f, 0f, 180f);

  private void Awake()
  {
    _rectTransform = GetComponent<RectTransform>();
    // The start position is captured once, so the layout position at Awake is where Close returns.
    _startPosition = _rectTransform.anchoredPosition;  
  }

  public void ToggleOpenClose()
  {
    if (_open)
      Close();
    else
      Open();
  }

  private void Open()
  {
    _open = true;
    for (int i = 0; i < movingUI.Count; i++)
      movingUI[i].MoveToEnd(timeToOpenAndClose);
    MoveToPoint(endPosition, timeToOpenAndClose);
    openCloseButtonTransform.rotation = openCloseButtonDownwards;
  }
  private void Close()
  {
    _open = false;
    for (int i = 0; i < movingUI.Count; i++)
      movingUI[i].MoveToStart(timeToOpenAndClose);
    _closing = true;
    MoveToPoint(_startPosition, timeToOpenAndClose);
    openCloseButtonTransform.rotation = openCloseButtonUpwards;
  }

  public void HoverEnter()
  {
    if (!_open && !_closing)
      MoveToPoint(hoverPosition, timeForHoverAnimation);
  }
  public void HoverExit()
  {
    if (!_open && !_closing)
      MoveToPoint(_startPosition, timeForHoverAnimation);
  }

  /// <summary>
  /// Each tween starts from the current anchored position, so an interrupted move continues
  /// smoothly from wherever it is.
  /// </summary>
  private void MoveToPoint(Vector2 position, float time)
  {
    iTween.ValueTo(gameObject, iTween.Hash(iTweenX.from, _rectTransform.anchoredPosition, iTweenX.to, position, iTweenX.time, time,
                                           iTweenX.easeType, iTween.EaseType.easeInOutCubic, iTweenX.onUpdateTarget, gameObject, iTweenX.onUpdate, "MoveRectTransform",
                                           iTweenX.onComplete, "AnimationComplete"));
  }
  public void MoveRectTransform(Vector2 position)
  {
    _rectTransform.anchoredPosition = position;
  }

  /// <summary>
  /// Runs after every tween, hover tweens included, and clears _closing.
  /// </summary>
  public void AnimationComplete()
  {
    _closing = false;
  }
}
