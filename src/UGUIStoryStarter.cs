/*
 * Opens the story panel when this object is clicked, but only while the HUD is showing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;

public class UGUIStoryStarter : MonoBehaviour, IPointerClickHandler
{

    void OnClick()
    {
        if (MonoSingleton<UIController>.Instance.IsHUDShowing)
        {
            // Open Story Window
            MonoSingleton<UIController>.Instance.OpenPanel("StoryPanel");
        }
    }

    /// <summary>
    /// Consumes the click even when the HUD is hidden and no panel opens.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }
}
