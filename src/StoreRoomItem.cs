/*
 * Store room display item. Its title and description are localized from keys built from the
 * GameObject's name. A pointer click opens the item display panel showing this object with the
 * configured widget and consumes the event. CreateInstance clones the GameObject and adds a
 * rotating preview to the copy.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Loca;
using UnityEngine.EventSystems;

public class StoreRoomItem : WidgetDisplay, IPointerClickHandler
{
  public string widgetName = "StoreRoomWidget";

  public override string Title
  {
    get
    {
      return TextLocalization.Get("tooltip_" + this.gameObject.name);
    }
  }

  public override string Description
  {
    get
    {
      return TextLocalization.Get("descr_" + this.gameObject.name);
    }
  }

  private void OnClick()
  {
    var config = new DisplayConfig() { prefab = this.gameObject, widgets = new string[] { widgetName } };
    UIController.Instance.OpenPanel("DisplayItemPanel", config);
  }

  public override WidgetDisplay CreateInstance()
  {
    StoreRoomItem newItem = (Instantiate(this.gameObject) as GameObject).GetComponent<StoreRoomItem>();
    newItem.gameObject.AddComponent<RotatingPreview>();
    return newItem;
  }

  public void OnPointerClick(PointerEventData eventData)
  {
    OnClick();
    eventData.Use();
  }
}
