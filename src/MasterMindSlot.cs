/*
 * Represents one clickable peg position. Clicking with a selected color equips an instance of that
 * color's prefab, replacing any earlier piece, and clicking again with the same color removes it.
 * An animated equip plays a bounce and broadcasts SlotFilled when it ends, and removing a piece
 * broadcasts IncompleteRow. Hovering shows the shared per-color preview and temporarily hides the
 * equipped piece. The empty-slot marker is visible only when neither a piece nor a preview is
 * present.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;

public class MasterMindSlot : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject emptySlot;

    public bool IsSlotActive { get; set; }
    public MasterMindColor SlotColor { get { return _color; } }
    /// <summary>
    /// A slot counts as filled only when a piece object exists; _color keeps the last color even
    /// after DeEquip.
    /// </summary>
    public bool IsFilled { get { return _equipedObject != null; }}

    private GameObject _equipedObject;
    private GameObject _previewObject;
    private MasterMindColor _color;
    /// <summary>
    /// True during the bounce, and it blocks clicks and hover so a piece is not replaced mid-tween.
    /// </summary>
    private bool _animating; 

    public void EquipColor(MasterMindColor color, bool animate = true)
    {
        // Any old piece is destroyed first, so replacing a filled slot sends IncompleteRow before
        // the new SlotFilled.
        DeEquip();
        _color = color;

        GameObject prefab = MasterMindController.Instance.GetPrefabByColor(color);
        GameObject equipedObject = GameObject.Instantiate<GameObject>(prefab);
        equipedObject.transform.SetParent(transform, false);
        _equipedObject = equipedObject;

        /* Bounce the piece if animation is on. */
        if (animate)
        {
            AnimateObject();
        }
        else
        {
            // Without animation, SlotFilled is sent at once instead of from the tween callback.
            Messenger.Broadcast(MasterMindMessages.SlotFilled); 
        }

        UpdateEmptySlot();
    }

    private void DeEquip()
    {
        if (IsFilled)
        {
            Destroy(_equipedObject.gameObject);
            Messenger.Broadcast(MasterMindMessages.IncompleteRow); 
        }

        _equipedObject = null;
        UpdateEmptySlot();
    }

    private void AnimateObject()
    {
        if (_equipedObject != null)
        {
            _animating = true;

            /* Parameters */
            float time = 0.3f;
            float rotation = 1f; 
            float dimensionChangePercentage = 0.95f;
            float minScale = 0.6f;
            float maxScale = 1.5f;
            float upY = 2.5f;
            // The slot's world Y is the point the piece drops back to.
            float originalY = transform.position.y; 

            /* Animate! */
            _equipedObject.transform.localScale = Vector3.one * minScale; 
            iTween.RotateBy(_equipedObject, iTween.Hash(iTweenX.z, rotation, iTweenX.time, time * dimensionChangePercentage, iTweenX.easeType, iTween.EaseType.easeOutSine));
            iTween.ScaleTo(_equipedObject, iTween.Hash(iTweenX.scale, Vector3.one * maxScale, iTweenX.time, time / 2, iTweenX.easeType, iTween.EaseType.easeOutSine));
            iTween.MoveTo(_equipedObject, iTween.Hash(iTweenX.y, _equipedObject.transform.position.y + upY, iTweenX.time, time / 2, iTweenX.easeType, iTween.EaseType.easeOutSine));
            iTween.ScaleTo(_equipedObject, iTween.Hash(iTweenX.delay, time / 2, iTweenX.scale, Vector3.one, iTweenX.time, time / 2, iTweenX.easeType, iTween.EaseType.easeInSine));
            // Only this last tween's completion calls OnAnimationComplete on this slot.
            iTween.MoveTo(_equipedObject, iTween.Hash(iTweenX.delay, time / 2, iTweenX.y, originalY, iTweenX.time, time / 2, iTweenX.easeType, iTween.EaseType.easeInSine, iTweenX.onComplete, "OnAnimationComplete", iTweenX.onCompleteTarget, gameObject));
        }
    }

    private void OnAnimationComplete()
    {
        // The row counts its filled slots here, after the bounce has finished.
        Messenger.Broadcast(MasterMindMessages.SlotFilled);
        _animating = false;
        MasterMindController.Instance.ShakeCamera(0.05f, 5, 4.5f);
    }

    private void ShowPreview()
    {
        MasterMindColor selectedColor = MasterMindController.Instance.SelectedColor;

        // No preview is shown while hovering a piece that already has the selected color.
        if (_equipedObject == null || selectedColor != _color)
        {
            RemovePreview();

            GameObject preview = MasterMindController.Instance.GetPreviewByColor(selectedColor);
            // Preview objects are shared per color, so parenting moves the single instance into
            // this slot.
            preview.transform.SetParent(transform, false);
            _previewObject = preview;
            _previewObject.SetActive(true);

            if (_equipedObject != null)
            {
                _equipedObject.SetActive(false);
            }
        }

        UpdateEmptySlot();
	}

    private void RemovePreview()
    {
        if (_previewObject != null)
        {
            // The preview is only hidden, not destroyed, because the controller keeps it cached.
            _previewObject.SetActive(false);
			_previewObject = null;
		}

		if (_equipedObject != null)
		{
            _equipedObject.SetActive(true);
        }

        UpdateEmptySlot();
    }

    private void UpdateEmptySlot()
    {
        emptySlot.SetActive(_equipedObject == null && _previewObject == null);
    }

    /* Events */
    public void OnPointerClick(PointerEventData eventData)
    {
        if (IsSlotActive && MasterMindController.Instance.HasSelectedColor && !_animating)
        {
            MasterMindColor selectedColor = MasterMindController.Instance.SelectedColor;

            // An empty slot or a different color equips the selected color, and the same color
            // removes the piece and then shows the preview.
            if (!IsFilled || SlotColor != selectedColor)
            {
                RemovePreview();
                EquipColor(selectedColor, true);
            }
            else
            {
                DeEquip();
                ShowPreview();
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (IsSlotActive && MasterMindController.Instance.HasSelectedColor && !_animating)
        {
            ShowPreview();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Exit is not gated on animation or selection, so a leftover preview is always cleared.
        if (IsSlotActive)
        {
            RemovePreview();
        }
    }
}
