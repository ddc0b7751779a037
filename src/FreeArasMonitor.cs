/*
 * Describes a quest that ArasSpaceship gives and is the target of from act 3 on, found through
 * MonitoredQuest rather than a fixed quest id. When that quest completes, the monitor stops
 * listening and forces the loader checks of Aras, the spaceship, Speurneus and the Intercom.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class FreeArasMonitor : QuestMonitor
{
	// Methods for all monitors

	public override bool IsAssignable { get { return GameController.Story.CurrentAct >= 3; } }

	public override ActorId[] Givers { get { return new[] { ActorId.ArasSpaceship }; } }

	public override ActorId[] Targets { get { return new[] { ActorId.ArasSpaceship }; } }

	public override void StartMonitor()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	#region Quest complete

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		// Completions of other quests are ignored and leave the listener in place.
		if (args.quest.Id != MonitoredQuest.Id)
		{
			return;
		}

		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);

		var actorMan = GameController.Story.ActorMan;

		// Get actors that were escorted
		actorMan.FindActorByObjectId(ActorId.Aras).ForceLoaderCheck();
		actorMan.FindActorByObjectId(ActorId.ArasSpaceship).ForceLoaderCheck();
		actorMan.FindActorByObjectId(ActorId.Speurneus).ForceLoaderCheck();
		actorMan.FindActorByObjectId(ActorId.Intercom).ForceLoaderCheck();
	}

	#endregion
}
