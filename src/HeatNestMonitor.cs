/*
 * Describes the VA2_HeatNest quest, which Verna gives after VA2_FeedVerna, with MadameQ as an
 * extra target until the Bellows is in the backpack. It also drives Verna's atmosphere in the lava
 * village. Entering that scene with the quest open turns the atmosphere on and, once actors have
 * started, calls SetActive(false, true) on Verna's nest; completing the quest turns the atmosphere
 * off.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class HeatNestMonitor : QuestMonitor
{
	private static readonly QuestId AssociatedQuest = QuestId.VA2_HeatNest;

	// Methods for all monitors

	#region All monitors

	public override bool IsCompleted { get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); } }

	public override bool IsAssignable
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_FeedVerna); }
	}

	public override ActorId[] Givers
	{
		get
		{
			return new[]
			{
				ActorId.Verna
			};
		}
	}

	public override ActorId[] Targets
	{
		get {

			if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Bellows)) {
				return new[]
				{
					ActorId.Verna
				};
			} else
			{
				return new[]
				{
					ActorId.Verna,
					ActorId.MadameQ
				};
			}

		}
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id != (int)AssociatedQuest)
		{
			return;
		}

		// Only the scene behaviour currently loaded is touched; if the player is in another scene,
		// nothing happens.
		ToggleVernaAtmosphereIfPossible(false);
	}

	private void OnSceneLoaded(string scene)
	{
		if (scene != GlobalNames.VernieLavaVillage)
		{
			return;
		}

		//check if the quest is already completed, in which case verna will be disabled anyway
		if(!GameController.Story.QuestMan.IsCompleted(AssociatedQuest))
		{
			ToggleVernaAtmosphereIfPossible(true);
			StartCoroutine(SetNestVernaExtinguished());
		}
	}

	private IEnumerator SetNestVernaExtinguished()
	{
		// Waits one frame at a time until the actor manager reports that actors have started,
		// because Verna's instance is needed below.
		while (!GameController.Story.ActorMan.AreActorsStarted)
		{
			yield return null;
		}

		GameController.Story.ActorMan.FindActorByObjectId(ActorId.Verna).ActorInstance.GetComponent<SBV_Verna_Nest>().SetActive(false, true);
	}

	private void ToggleVernaAtmosphereIfPossible(bool activate)
	{
		// Returns quietly when there is no scene behaviour object or it lacks the Verna atmosphere
		// component, as in any scene other than the lava village.
		var currentObject = GameController.Story.SceneStateMan.CurrentSceneBehaviourObject;

		if (currentObject == null)
		{
			return;
		}

		var sceneBehaviour = currentObject.GetComponent<SBV_VernieLavaVillage_VernaAtmosphere>();

		if (sceneBehaviour == null)
		{
			return;
		}

		if (activate)
		{
			sceneBehaviour.ActivateAtmosphere(false);
		}
		else
		{
			sceneBehaviour.DeactivateAtmosphere(false);
		}
	}

	#endregion
}
