using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// World-space use indicator that follows an item anchor and faces the player camera.
/// </summary>
public class UGUIUseIndicatorController : MonoBehaviour {
  public Texture2D backpackBg;
  public Texture2D emptyBg;
  public RawImage IndicatorTexture;
  public RawImage Background;
  public Collider BlockingCollider;

  public Canvas canvas;

  private bool useIcons;
  private Vector3 spriteSize;
  private Camera uiCamera;
  private Transform anchor;
  private System.Action clickAction;

  private bool isVisible;
  public bool Visible
  {
    get
    {
      return isVisible;
    }
    set
    {
      // Setting the same value again does nothing, so animations never restart.
      if (value == isVisible)
        return;
      isVisible = value;
      if (value)
      {
        IndicatorTexture.gameObject.SetActive(useIcons);
        Background.gameObject.SetActive(true);
      }
      BlockingCollider.enabled = value;
      if (value)
      {
        AnimateIn(Background.gameObject);
        if (useIcons)
          AnimateIn(IndicatorTexture.gameObject);
      }
      else
      {
        AnimateOut(Background.gameObject);
        if (useIcons)
          AnimateOut(IndicatorTexture.gameObject);
      }
    }
  }

  private readonly float animateInTime = 0.25f;
  private readonly float animateOutTime = 0.15f;

  public void Init(Transform itemAnchor, System.Action clickCallback, bool useExplicitIcons)
  {
    useIcons = useExplicitIcons;
    // Items with explicit icons get the plain background; others get the backpack background.
    Background.texture = useExplicitIcons ? emptyBg : backpackBg;
    IndicatorTexture.gameObject.SetActive(useExplicitIcons);
    uiCamera = Lornevel.MonoSingleton<GameController>.Instance.PlayerCamera.GetComponent<Camera>();
    canvas.worldCamera = uiCamera;
    clickAction = clickCallback;
    anchor = itemAnchor;
    transform.position = anchor.position;
    // The inspector scale of the icon is the full-size target for both animations.
    spriteSize = IndicatorTexture.transform.localScale;
  }

  private void LateUpdate()
  {
    // Follows the anchor only while visible and once Init has found a camera.
    if (!isVisible || uiCamera == null)
      return;

    transform.position = anchor.position;
    transform.LookAt(transform.position + uiCamera.transform.forward);
  }

  public void OnClick()
  {
    clickAction();
  }

  void AnimateIn(GameObject obj)
  {
    // Starting at 1% when at full size makes the pop-in visible; a partial scale animates from
    // where it is.
    if (obj.transform.localScale == spriteSize)
      obj.transform.localScale = spriteSize * 0.01f;

    iTween.ScaleTo(obj, iTween.Hash(iTweenX.scale, spriteSize,
                                            iTweenX.time, animateInTime,
                                            iTweenX.easeType, iTween.EaseType.easeOutQuad));
    obj.SetActive(true);
  }

  void AnimateOut(GameObject obj)
  {
    iTween.ScaleTo(obj, iTween.Hash(iTweenX.scale, spriteSize * 0.01f,
                                            iTweenX.time, animateOutTime,
                                            iTweenX.easeType, iTween.EaseType.easeOutQuad,
                                            iTweenX.onComplete, "OnAnimateOutCompleted",
                                            iTweenX.onCompleteTarget, gameObject));
  }

  /// <summary>
  /// Hides only the icon; the background stays active at its shrunk scale.
  /// </summary>
  void OnAnimateOutCompleted()
  {
    IndicatorTexture.gameObject.SetActive(false);
  }
}
