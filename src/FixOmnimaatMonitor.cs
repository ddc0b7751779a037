/*
 * Describes the VA5_FixOmnimaat quest, given and targeted by Alfie from act 5 on, and keeps the
 * quest icon of the BookFixOmnimaat actor in step with it. The icon is set when the monitor starts
 * and again after every loaded scene.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class FixOmnimaatMonitor : QuestMonitor
{
	private static readonly QuestId AssociatedQuest = QuestId.VA5_FixOmnimaat;

	// Methods for all monitors

	#region All monitors

	public override bool IsCompleted { get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); } }

	public override bool IsAssignable { get { return GameController.Story.CurrentAct > 4; } }

	public override ActorId[] Givers
	{
		get
		{
			return new[]
			{
				ActorId.Alfie
			};
		}
	}

	public override ActorId[] Targets { get { return new[] { ActorId.Alfie}; } }

	public override void StartMonitor()
	{
		InitQuestNav();
		Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
	}

	private void OnSceneLoaded(string scene)
	{
		InitQuestNav();
	}

	private void InitQuestNav()
	{
		// Before act 5 the book's icon is left untouched.
		if (GameController.Story.CurrentAct >= 5)
		{
			var book = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.BookFixOmnimaat);

			if (book != null)
			{
				// Highlighted only while the quest is assigned and the book's "bookread" flag is
				// false; once that flag is set the icon turns Inactive even with the quest still
				// open.
				book.State.CurrentQuestStatus = GameController.Story.QuestMan.IsAssigned(AssociatedQuest) && !book.State.GetBool("bookread") ? QuestNavInfo.QuestIconType.Highlighted : QuestNavInfo.QuestIconType.Inactive;
			}
		}
	}

	#endregion
}
