/*
 * A pointer click fires one of three tickle animation triggers at random and marks the event as
 * used.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class QRabbitSleeping : MonoBehaviour, IPointerClickHandler
{
    string[] animations = new string[3] { "Tickle1", "Tickle2", "Tickle3" };

    void OnClick()
    {		
		// The integer overload excludes the upper bound, so the index is 0, 1 or 2.
		GetComponent<Animator>().SetTrigger(animations[Random.Range(0, animations.Length)]);
	}

	public void OnPointerClick(PointerEventData eventData)
    {
		OnClick();
		eventData.Use();
	}
}
