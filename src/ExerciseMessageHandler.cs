/*
 * Implements the pointer-click handler with an empty body, so clicks on this object are received
 * and have no effect.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ExerciseMessageHandler : MonoBehaviour, IPointerClickHandler
{
	public void OnPointerClick (PointerEventData eventData)
	{
	}
}
