/*
 * Story behaviour for a rubble pile tied to the clean-room quest. It highlights while that quest
 * is assigned. A click in range marks it picked up, puts twenty garbage actors plus an arm
 * blueprint into the backpack and removes the pile once the save runs. CheckState runs on init and
 * on each QuestAssigned message for that quest; a pile already marked picked up is destroyed
 * instead. The flag, the backpack additions and their save share one StateSaveRequest.
 */
using Lornevel;
using Lornevel.Story;
using System;
using UnityEngine;

public class SBQ_QRubblePile : StoryBehaviour
{
	/// <summary>
	/// Key of the picked-up flag in Actor.State; because it is saved, a pile picked up earlier is
	/// destroyed on its next CheckState.
	/// </summary>
	public static readonly string PickedUpProperty = "pickedup";
	public static readonly string GarbagePrefabPrefix = "QGarbage0";
	public static readonly int GarbagePrefabVariations = 3;

	private static readonly QuestId AssociatedQuest = QuestId.QA1_CleanRoom;
	private static readonly int NbGarbageToSpawn = 20;

	protected override void DoInit()
	{
		CheckState();
	}

	public void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(OnQuestUpdated));
	}

	public void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(OnQuestUpdated));
	}

	private void OnQuestUpdated(global::Lornevel.Story.QuestMessageArgs args)
	{
		if (args.quest.Id == (int)AssociatedQuest)
		{
			CheckState();
		}
	}

	private void CheckState()
	{
		// A pile picked up in an earlier session is destroyed rather than re-highlighted.
		if (Actor.State.GetBool(PickedUpProperty))
		{
			Destroy(base.gameObject);
			return;
		}
		Actor.Highlighted = GameController.Story.QuestMan.IsAssigned(AssociatedQuest);
	}

	protected override void OnClickInRange()
	{
		// Only a highlighted pile that is not yet picked up reacts; the flag set below makes later
		// clicks do nothing.
		if (Actor.Highlighted && !Actor.State.GetBool(PickedUpProperty))
		{
			global::Lornevel.Story.StateSaveRequest stateSaveRequest = new global::Lornevel.Story.StateSaveRequest();
			Actor.State.SetBool(PickedUpProperty, true);
			stateSaveRequest.Add(Actor.State, false);
			SpawnGarbageInBackpack(stateSaveRequest);
			// RemovePile runs in the Execute callback, after the flag and the backpack changes
			// have been handed to the save.
			stateSaveRequest.Execute(delegate
			{
				GetComponent<CleanableRubblePile>().RemovePile();
			});
		}
	}

	private void SpawnGarbageInBackpack(global::Lornevel.Story.StateSaveRequest ssr)
	{
		ActorManager actorMan = GameController.Story.ActorMan;
		global::Lornevel.Story.Actor original = actorMan.FindActorByObjectId(global::Lornevel.Story.ActorId.QGarbage);
		for (int i = 0; i < NbGarbageToSpawn; i++)
		{
			global::Lornevel.Story.Actor actor = actorMan.CreateNewActor(original);
			// Random.Range with int bounds excludes the upper bound, so Range(1, 4) yields 1 to 3,
			// giving names such as QGarbage02.
			actor.State.Prefab = string.Format("{0}{1}", GarbagePrefabPrefix, UnityEngine.Random.Range(1, 1 + GarbagePrefabVariations));
			actor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
		}
		actorMan.FindActorByObjectId(global::Lornevel.Story.ActorId.ArmBlueprint).AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
	}
}
