/*
 * Sand heap that can be cleared with the peril tell-tale item once the secure-dangerous-ship quest
 * is assigned. Using the item removes the actor from its scene and sets its HeapRemoved flag in
 * the pick's save request. It then broadcasts SandHeapRemoved and removes the rubble pile.
 * AreAllSandHeapsRemoved checks that flag across every sand heap actor.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_SandHeapBehaviour : StoryBehaviour
{
	public static readonly string SandHeapRemoved = "sandheap removed";
	public static readonly string HeapRemovedStateProperty = "HeapRemoved";

	private BackpackItemTarget _target;

	protected override void DoInit()
	{
		// Checked only at init, so without the quest no item target exists until a later init.
		if (GameController.Story.QuestMan.IsAssigned(QuestId.AA1_SecureDangerousShip))
		{
			_target = gameObject.AddComponent<BackpackItemTarget>();
			_target.Init(Info.UseIconAnchor, ActorId.PerilTellTale);
		}
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		Destroy(_target);

		// Empty scene and spawn point take the heap out of every scene.
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.SetBool(HeapRemovedStateProperty, true);
		ipp.ssr.Add(Actor.State, false);
		Lornevel.Messenger.Broadcast(SandHeapRemoved, new ActorMessageArgs{actor = Actor});
		GetComponent<CleanableRubblePile>().RemovePile();
		Actions.PressedButtonAction("removedsandheap");
	}

	public static bool AreAllSandHeapsRemoved()
	{
		IEnumerable<Actor> heaps = GameController.Story.ActorMan.FindActorsByObjectId(ActorId.SandHeap);
		foreach (Actor heap in heaps)
			if (!heap.State.GetBool(HeapRemovedStateProperty))
				return false;
		// Also true when no sand heap actors exist.
		return true;
	}
}
