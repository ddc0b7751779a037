/*
 * Shared behaviour for items in the part picker carousel. Selection is shown by activating a
 * selected panel, and hovering grows the item and shifts its display panel. The cost panel shrinks
 * when prices are hidden, and clicks are routed to the subclass's OnClick.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public abstract class UGUIPartPickerBaseItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
  public static readonly Vector3 defaultScale = new Vector3(.8f, .8f, .8f);
  public static readonly float scaleTime = .5f;

  protected static readonly Vector3 myPanelClickScale = new Vector3(.8f, .8f, .8f);
  private static readonly Vector3 hoverMove = new Vector3(.2f, 0f, 0f);
  private static readonly Vector3 hoverScale = new Vector3(1f, 1f, 1f);
  public GameObject myDisplayPanel, mySelectedPanel, myCostPanel;
  public Text myCostLabel;

  public UGUICustomisationPartPicker MyPicker { get; set; }

  public abstract bool IsImageLoaded();

  /// <summary>
  /// Selection state lives only in whether mySelectedPanel is active, so that panel must be
  /// assigned before this property is used.
  /// </summary>
  public bool Selected
  {
    get
    {
      return mySelectedPanel.activeSelf;
    }
    set
    {
      mySelectedPanel.SetActive(value);
    }
  }

  /// <summary>
  /// Copies the panel references so a replacement component added to the same object can take over
  /// a prefab's wiring before the original component is destroyed.
  /// </summary>
  public void CopyFrom(UGUIPartPickerBaseItem other)
  {
    myDisplayPanel = other.myDisplayPanel;
    mySelectedPanel = other.mySelectedPanel;
    myCostLabel = other.myCostLabel;
    myCostPanel = other.myCostPanel;
  }

  public void HideCost(bool hide)
  {
    if (myCostPanel == null)
      return;

    // Hidden prices are scaled to half size rather than deactivated.
    iTween.ScaleTo(myCostPanel, iTween.Hash(
      iTweenX.scale, hide ? new Vector3(.5f, .5f, .5f) : Vector3.one,
      iTweenX.time, scaleTime
    ));
  }

  public void OnPointerEnter(PointerEventData eventData)
  {
    iTween.ScaleTo(gameObject, hoverScale, scaleTime);
    iTween.MoveTo(myDisplayPanel, iTween.Hash(
      iTweenX.position, hoverMove,
      iTweenX.islocal, true,
      iTweenX.time, scaleTime
    ));
  }

  public void OnPointerExit(PointerEventData eventData)
  {
    iTween.ScaleTo(gameObject, defaultScale, scaleTime);
    iTween.MoveTo(myDisplayPanel, iTween.Hash(
      iTweenX.position, Vector3.zero,
      iTweenX.islocal, true,
      iTweenX.time, scaleTime
    ));
  }

  public void OnPointerClick(PointerEventData eventData)
  {
    OnClick();
  }

  protected abstract void OnClick();
}
