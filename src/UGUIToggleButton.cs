using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Parent class that is assigned to a toggle button to swap sprites.
/// Only concerned about toggling graphics, and does not interact with the
/// backend settings file.
/// </summary>
public class UGUIToggleButton : MonoBehaviour
{
  public Sprite enabledImage, disabledImage;
  
  protected bool isOn = false;

  public virtual bool IsOn
  {
    get
    {
      return isOn;
    }
    
    set
    {
      // Swaps the sprite on every set, even when the value is unchanged.
      isOn = value;
      GetComponent<Image>().sprite = isOn ? enabledImage : disabledImage;  
    }
  }

  public void OnClick()
  {
    IsOn = !IsOn;
  }
}
