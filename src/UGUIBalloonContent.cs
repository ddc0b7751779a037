/*
 * One side of a speech balloon; it shows the localized text for an id.
 */
using Lornevel.Story;
using Lornevel.Loca;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public sealed class UGUIBalloonContent : MonoBehaviour
{
    [SerializeField]
    Text label;

    public void SetText(string text)
    {
        label.text = DialogManager.GetLocalizedText(text);
    }
}
