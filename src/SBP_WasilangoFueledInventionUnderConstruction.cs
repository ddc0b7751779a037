/*
 * Abstract behaviour for an invention that is built by using parts and a number of Wasilango items
 * on it. Progress lives in the actor's state: one bool per added part, keyed by that part actor's
 * Name, plus a counter stored under nbWasilangos. DoInit shows the parts already added and sets up
 * a backpack target. Each used item is recorded in the state and removed from the backpack. The
 * item then either finishes the build by adding the completed prop to the backpack, or refreshes
 * the visuals and re-creates the target once the save request calls back. Subclasses supply the
 * parts, the Wasilango count and the completed prop.
 */
using Lornevel.Story;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class SBP_WasilangoFueledInventionUnderConstruction : StoryBehaviour
{
	private WasilangoFueledInventionBehaviour _behaviour;
	private bool _busy;
	private BackpackItemTarget _target;

	/// <summary>
	/// Looks up the part's actor to get its Name, which is the same key OnItemPicked sets. A part
	/// counts as added only while that bool is true.
	/// </summary>
	public static bool IsPartAdded(ActorId part, ActorState UnderConstructionState)
	{
		string className = GameController.Story.ActorMan.FindActorByObjectId(part).Name;
		return UnderConstructionState.GetBool(className);
	}

	private static readonly string NbWasilangosProperty = "nbWasilangos";

	private static int NbWasilangosAdded(ActorState underConstructionState)
	{
		return (int)underConstructionState.GetNumber(NbWasilangosProperty);
	}

	/// <summary>
	/// All parts must be added and the Wasilango count must reach the needed number. Example: with
	/// both parts added and 3 of 3 Wasilangos, it returns true. With 4 of 3 it is also true, since
	/// the test is &gt;=.
	/// </summary>
	public static bool IsFullyConstructed(ActorState underConstructionState, ActorId[] neededParts, int nbWasilangosNeeded)
	{
		foreach (ActorId part in neededParts)
		{
			if (!IsPartAdded(part, underConstructionState))
			{
				return false;
			}
		}
		return NbWasilangosAdded(underConstructionState) >= nbWasilangosNeeded;
	}

	protected abstract ActorId[] NeededParts { get; }

	protected abstract int NbWasilangosNeeded { get; }

	protected abstract ActorId CompletedProp { get; }

	protected override void DoInit()
	{
		_behaviour = GetComponent<WasilangoFueledInventionBehaviour>();
		UpdatePartVisuals();
		CreateTarget();
	}

	private void UpdatePartVisuals()
	{
		foreach (ActorId part in NeededParts)
		{
			if (IsPartAdded(part, Actor.State))
			{
				_behaviour.EnablePartVisual(part);
			}
		}
		_behaviour.EnableWasilangoVisuals(NbWasilangosAdded(Actor.State));
	}

	/// <summary>
	/// Setting busy destroys the backpack target, so no further item can be used while one is being
	/// processed. Clearing busy creates a fresh target whose item list is rebuilt from the current
	/// count.
	/// </summary>
	protected void SetBusy(bool value)
	{
		_busy = value;
		if (_busy && _target != null)
		{
			Destroy(_target);
			_target = null;
		}
		if (!_busy)
		{
			CreateTarget();
		}
	}

	private void CreateTarget()
	{
		if (_target == null)
		{
			_target = gameObject.AddComponent<BackpackItemTarget>();
			_target.showIconDistance = Info.interactionDistance;
			ActorId[] targetItemIds = NeededParts;
			// Wasilango is offered only while more are needed. NeededParts is passed as it is,
			// including parts already added.
			if (NbWasilangosAdded(Actor.State) < NbWasilangosNeeded)
			{
				targetItemIds = Enumerable.Union(targetItemIds, new ActorId[] { ActorId.Wasilango }).ToArray();
			}
			_target.Init(Info.UseIconAnchor, targetItemIds);
		}
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		// Busy is set first, and both the picked item's state and this actor's state join the save
		// request before either is changed.
		SetBusy(true);
		ipp.ssr.Add(ipp.pickedItem.State, false);
		ipp.ssr.Add(Actor.State, false);
		if (ipp.pickedItem.ActorId == ActorId.Wasilango)
		{
			Actor.State.SetNumber(NbWasilangosProperty, NbWasilangosAdded(Actor.State) + 1);
		}
		else
		{
			Actor.State.SetBool(ipp.pickedItem.Name, true);
		}
		GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
		bool wasCompleted = IsFullyConstructed(Actor.State, NeededParts, NbWasilangosNeeded);
		if (wasCompleted)
		{
			Actor completedItem = GameController.Story.ActorMan.FindActorByObjectId(CompletedProp);
			completedItem.AddToBackPack(ipp.ssr);
		}
		if (wasCompleted)
		{
			OnFullyConstructed(ipp.ssr);
			// On completion the actor is re-initialized instead of re-creating the target, so busy
			// is not cleared on this path.
			Actor.ForceInitialize();
		}
		else
		{
			UpdatePartVisuals();
			// Busy is cleared only when the save request invokes this callback, so the target
			// reappears after the changes are handled.
			ipp.ssr.AddCallback(delegate
			{
				SetBusy(false);
			});
		}
	}

	protected virtual void OnFullyConstructed(StateSaveRequest ssr)
	{
	}
}
