/*
 * Picker entry that clears the Legging or Accesoire slot instead of choosing a part. Init stores
 * the picker, starts downloading the slot's image from the asset bundle base URL and removes the
 * cost panel. Once the image loads, the texture goes on both panels and the item scales up from
 * its creation size. A click bounces the display panel and reports to the picker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Lornevel;
using Lornevel.Networking;

public class UGUIPartPickerClearItem : UGUIPartPickerBaseItem
{
  public static readonly Dictionary<DisplaySlots, string> clearItemImageNames =
    new Dictionary<DisplaySlots, string>
    {
      { DisplaySlots.Legging, "girl-avatar_legsNONE.png" },
      { DisplaySlots.Accesoire, "accesoireNONE.png" }
    };

  private WWW imageWWW;

  public void Init(DisplaySlots slot, UGUICustomisationPartPicker picker)
  {
    MyPicker = picker;
    StartCoroutine(SetTexture(slot));
    Destroy(myCostPanel);
  }

  private IEnumerator SetTexture(DisplaySlots slot)
  {
    // A slot missing from the dictionary throws KeyNotFoundException here; the picker creates
    // clear items only for the two slots listed.
    imageWWW = new WWW(PathInfo.AssetbundleBaseURL + clearItemImageNames[slot]);
    while (!imageWWW.isDone)
      yield return null;

    if (!string.IsNullOrEmpty(imageWWW.error))
    {
      Debug.LogError(string.Format("Download Clear Item texture fail: {0}",
                                   imageWWW.error));
      yield break;
    }

    while(!IsImageLoaded())
      yield return null;
                  
    myDisplayPanel.GetComponent<Renderer>().material.mainTexture = imageWWW.texture;
    mySelectedPanel.GetComponent<Renderer>().material.mainTexture = imageWWW.texture;

    iTween.ScaleTo(gameObject, iTween.Hash(
      iTweenX.scale, UGUIPartPickerBaseItem.defaultScale,
      iTweenX.time, UGUIPartPickerBaseItem.scaleTime
    ));
  }

  public override bool IsImageLoaded()
  {
    return string.IsNullOrEmpty(imageWWW.error)
      && imageWWW.isDone;
  }

  protected override void OnClick()
  {
    myDisplayPanel.transform.localScale = UGUIPartPickerBaseItem.myPanelClickScale;

    iTween.ScaleTo(myDisplayPanel, iTween.Hash(
      "scale", Vector3.one,
      "time", UGUIPartPickerBaseItem.scaleTime,
      "easetype", iTween.EaseType.easeOutElastic
    ));

    MyPicker.OnClearPart(this);
  }
}
