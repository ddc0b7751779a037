/*
 * Scales a UI element with iTween as the pointer enters, leaves, presses and releases it. An
 * optional selected scale holds after a press until ReleaseSelection returns the element to the
 * scale it had at Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UGUIButtonScale : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;
	public bool useSelectedState;
	public Vector3 selected = new Vector3(1.2f, 1.2f, 1.2f);

	private Vector3 _defaultScale;
	private bool isSelected;

	public void Start()
	{
		// The scale captured here is where exits and releases return.
		_defaultScale = transform.localScale;
	}

	void OnDisable()
	{
		// Stops running tweens so none go on while the element is disabled.
		iTween.Stop(gameObject);
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		iTween.ScaleTo(gameObject, hover, duration);
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if (isSelected && useSelectedState)
		{
			iTween.ScaleTo(gameObject, selected, duration);
		}
		else
		{
			iTween.ScaleTo(gameObject, _defaultScale, duration);
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		iTween.ScaleTo(gameObject, pressed, duration);
		// Every press marks the element selected, but the mark only counts when useSelectedState
		// is on.
		isSelected = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (isSelected && useSelectedState)
		{
			iTween.ScaleTo(gameObject, selected, duration);
		}
		else if (eventData.pointerCurrentRaycast.gameObject == gameObject)
		{
			iTween.ScaleTo(gameObject, hover, duration);
		}
		else
		{
			iTween.ScaleTo(gameObject, _defaultScale, duration);
		}
	}

	public void ReleaseSelection()
	{
		isSelected = false;
		iTween.ScaleTo(gameObject, _defaultScale, duration);
	}
}
