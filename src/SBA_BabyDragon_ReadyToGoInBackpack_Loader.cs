/*
 * Keeps the baby dragon prop on the cosmic mountain beach as a highlighted, clickable actor until
 * the prop is in the player's backpack. After that, its scene, spawn point and behaviour are
 * cleared. Clicking it plays a dialog that gives the prop as an item and forces a loader check. A
 * quest-completed listener is added in Awake and removed in OnDestroy.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BabyDragon_ReadyToGoInBackpack_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_BabyDragon_InTheBlueCorridor_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsCompleted(QuestId.AA4_ExtractAquamarinesFromIce);
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			// This stays true until the backpack holds the prop, so receiving the item from the
			// click dialog is what switches SetActiveStoryState to the empty branch.
			return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.BabyDragonProp);
		}
	}

	public override void SetActiveStoryState()
	{
		if (ActiveInStory)
		{
			Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
			Actor.State.SpawnPoint = "DragonBabyBeachCribbePlayingSpawn";
		
			DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
	        p.OnClickDialog = DialogNames.AA4_BabyDragonComesToIceCave;
			p.HighlightOnStart = true;
			p.DisableHighlightOnDialog = true;
			p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			p.ActionsOnDialog.AddItemToGive(ActorId.BabyDragonProp);

			Actor.State.CurrentBehaviour = "SBA_BabyDragon_ReadyToGoInBackpack";
		}
		else
		{
			Actor.State.CurrentScene = string.Empty;
			Actor.State.SpawnPoint = string.Empty;
			Actor.State.CurrentBehaviour = string.Empty;
			
		}
	}

	void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnQuestCompleted(QuestMessageArgs args)
	{
		// The same quest completion also makes IsReadyForNextBehaviour true, so this event is the
		// moment the dragon can move on.
		if (args.quest.Id == (int)QuestId.AA4_ExtractAquamarinesFromIce)
		{
			Actor.ForceInitialize();
		}
	}
}
