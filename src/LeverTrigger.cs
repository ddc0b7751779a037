/*
 * A click plays every attached animation in the current direction and then reverses that
 * direction. Clicks are ignored while any of the animations is still playing. ChangeState reverses
 * the direction without that check.
 */
using System.Linq;
using Lornevel;
using UnityEngine;
using UnityEngine.EventSystems;

public class LeverTrigger : MonoBehaviour, IPointerClickHandler
{
	public AnimObjectBase[] objectsToAnimate;

	bool stateIn = true;

	private bool IsPlaying 
	{
		get 
		{
			return objectsToAnimate.Any(obj => obj.gameObject.GetComponent<Animation>().isPlaying);
		}
	}

	void OnClick()
	{
		if (!IsPlaying)
		{
			SwitchState();
		}
	}

	void SwitchState()
	{
		foreach (AnimObjectBase animation in objectsToAnimate)
		{
			animation.Animate(stateIn);
		}
	
		stateIn = !stateIn;
	}

	public void OnPointerClick (PointerEventData eventData)
	{
		OnClick();

		eventData.Use();
	}

	public void ChangeState()
	{
		SwitchState();
	}
}
