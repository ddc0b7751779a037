using Lornevel.Story;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Object for params to be retrieved by the CLG or Conv panels
/// </summary>
public class DialogPanelParams
{
  public DialogPanelParams()
    : this(null) { }

  /// <summary>
  /// Pictures may be null; the talk window then falls back to actor portraits.
  /// </summary>
  public DialogPanelParams(Dictionary<string, Texture2D> pictures)
  {
    AdditionalDialogPictures = pictures;
    Entries = new List<DialogEntry>();
  }

  public List<DialogEntry> Entries { get; private set; }

  public Dictionary<string, Texture2D> AdditionalDialogPictures { get; set; }
}
