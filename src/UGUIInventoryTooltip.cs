using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The name label that hovers over a backpack, container or shop slot.
/// </summary>
public class UGUIInventoryTooltip : MonoBehaviour
{
    public Text label;

    private void Awake()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the text at the world position given (the slot's position raised a little).
    /// </summary>
    public void ShowTooltip(string text, Vector3 position)
    {
        if (string.IsNullOrEmpty(text))
        {
            HideTooltip();
            return;
        }
        if (label != null)
        {
            label.text = text;
        }
        transform.position = position;
        transform.SetAsLastSibling();
        gameObject.SetActive(true);
    }

    public void HideTooltip()
    {
        gameObject.SetActive(false);
    }
}
