/*
 * Colour swatch in the customisation panel that grows on hover and, on click, sends the controller
 * the skin id for the player's current gender.
 */
using Lornevel;
using UnityEngine;
using UnityEngine.EventSystems;

public class UGUIColorPickerItem : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public string girlSkinId;
    public string boySkinId;
    public UGUICustomisationPanelController controller;

    private static readonly float HoverScaleTime = 0.2f;
    private static readonly float HoverScale = 1.2f;
    private static readonly Vector3 DefaultScale = Vector3.one * 0.5f;

    public void OnPointerClick(PointerEventData eventData)
    {
        controller.OnColorClick(MonoSingleton<GameController>.Instance.PlayerCreator.IsMale ? boySkinId : girlSkinId);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Grows to 0.5 * 1.2 = 0.6 over 0.2 seconds; exit tweens back to 0.5.
        Vector3 scale = DefaultScale * HoverScale;
        iTween.ScaleTo(gameObject, scale, HoverScaleTime);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Vector3 scale = DefaultScale;
        iTween.ScaleTo(gameObject, scale, HoverScaleTime);
    }
}
