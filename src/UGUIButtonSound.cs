/*
 * Plays a configured clip on pointer events. Each pointer callback maps to a Trigger, and the
 * first matching entry with a clip is played through UIController.OneShot.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Lornevel;

public class UGUIButtonSound : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
	/// <summary>
	/// Each value matches one of the five pointer handlers below.
	/// </summary>
	public enum Trigger { Click, Down, Up, Enter, Exit, }

	[System.Serializable]
	public class Entry
	{
		public Trigger trigger;
		public AudioClip clip;
	}

	public List<Entry> entries = new List<Entry>();

	public void OnPointerClick(PointerEventData eventData)
	{
		Triggered(Trigger.Click);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		Triggered(Trigger.Down);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		Triggered(Trigger.Up);
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		Triggered(Trigger.Enter);
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		Triggered(Trigger.Exit);
	}

	public void Triggered(Trigger trigger)
	{
		for (int i = 0; i < entries.Count; i++)
		{
			// Entries without a clip are passed over, so a later entry with the same trigger can
			// play. The break means only the first playable match sounds, even if more entries
			// share the trigger.
			if (entries[i].trigger == trigger && entries[i].clip != null)
			{
				MonoSingleton<UIController>.Instance.OneShot(entries[i].clip);
				break;
			}
		}
	}
}
