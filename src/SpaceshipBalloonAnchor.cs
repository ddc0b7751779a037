/*
 * Marks a spot where a balloon can be placed from the backpack. The visual balloon starts hidden.
 * GetBackpackItemTarget adds a BackpackItemTarget here for the given usable actors and keeps a
 * callback, which OnItemPicked invokes with this anchor.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SpaceshipBalloonAnchor : MonoBehaviour
{
	public GameObject visualBalloon;

	public float useIconDistance = 4f;

	private Action<SpaceshipBalloonAnchor, ItemPickedParams> balloonPlacedCallback;

	public void Awake()
	{
		SetVisual(show: false);
	}

	public void SetVisual(bool show)
	{
		visualBalloon.SetActive(show);
	}

	public BackpackItemTarget GetBackpackItemTarget(ActorId[] usables, Action<SpaceshipBalloonAnchor, ItemPickedParams> callback)
	{
		// Each call adds another component and replaces the stored callback.
		BackpackItemTarget backpackItemTarget = base.gameObject.AddComponent<BackpackItemTarget>();
		backpackItemTarget.Init(base.transform, usables);
		backpackItemTarget.showIconDistance = useIconDistance;
		balloonPlacedCallback = callback;
		return backpackItemTarget;
	}

	private void OnItemPicked(ItemPickedParams pickedParams)
	{
		if (balloonPlacedCallback != null)
		{
			balloonPlacedCallback(this, pickedParams);
		}
	}
}
