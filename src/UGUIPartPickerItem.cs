/*
 * Picker entry for one character part. SetMyItem stores the part and starts a coroutine that waits
 * for the part's image and puts it on the display and selected panels. The price is shown only for
 * an unpurchased part that is for sale, and then the item scales up to the default size.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UGUIPartPickerItem : UGUIPartPickerBaseItem
{ 
  private CharacterPartDesc part;
  public CharacterPartDesc MyPart
  {
    get
    {
      return part;
    }
  }

  public void SetMyItem(CharacterPartDesc part)
  {
    this.part = part;
    StartCoroutine(SetNewItem());
  }

  private IEnumerator SetNewItem()
  {
    while (!MyPart.IsImageLoaded)
      yield return null;

    myDisplayPanel.GetComponent<Renderer>().material.mainTexture = MyPart.Image;
    mySelectedPanel.GetComponent<Renderer>().material.mainTexture = MyPart.Image;

    if (MyPart != null && !MyPart.Purchased && MyPart.ForSale)
    {
      myCostPanel.SetActive(true);
      myCostLabel.text = MyPart.Price.ToString();
    }
    else
      myCostPanel.SetActive(false);

    iTween.ScaleTo(gameObject, iTween.Hash(
      iTweenX.scale, UGUIPartPickerBaseItem.defaultScale,
      iTweenX.time, UGUIPartPickerBaseItem.scaleTime
    ));
  }

  public override bool IsImageLoaded()
  {
    if (part == null)
    {
      Debug.LogWarning("Mypart == null"+GetType());
      return false;
    }
    return MyPart.IsImageLoaded;
  }

  protected override void OnClick()
  {
    myDisplayPanel.transform.localScale = UGUIPartPickerBaseItem.myPanelClickScale;
    iTween.ScaleTo(myDisplayPanel, iTween.Hash(
      iTweenX.scale, Vector3.one,
      iTweenX.time, UGUIPartPickerBaseItem.scaleTime,
      iTweenX.easeType, iTween.EaseType.easeOutElastic
    ));

    // The bounce starts before the picker updates selection across all items and informs the
    // customisation panel.
    MyPicker.OnPartSelected(this);
  }
}
