/*
 * Gives the actor at the bar a click dialog for the cocktail quest. Before the quest is assigned,
 * the dialog is highlighted, assigns the quest and gives the cocktail. A listener for completed
 * quests forces a loader check when the cocktail quest completes, so the handover happens without
 * waiting for another trigger.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_HippieHamster_WantsYouToDeliverCocktails_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_HippieHamster_CompletedRainbowCocktailToBeaver_Loader"; } }

	protected override bool ActiveInStory
	{
		get { return !QuestMan.IsAssigned(QuestId.AA2_RainbowCocktailToBeaver); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA2_RainbowCocktailToBeaver); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";
		DefaultStoryBehaviourParameters behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		behaviourParameters.OnClickDialog = DialogNames.AA2_HippieHamsterGivesQuestRainbowCocktail;
		behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		// Both branches keep the dialog clickable, but only the talk before assignment carries the
		// quest and the item. After assignment ActiveInStory turns false, so the cocktail is given
		// once.
		if (ActiveInStory)
		{
			behaviourParameters.HighlightOnStart = true;
			behaviourParameters.DisableHighlightOnDialog = true;
			behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_RainbowCocktailToBeaver);
			behaviourParameters.ActionsOnDialog.AddItemToGive(ActorId.RainbowCocktail);
		}
	}

	void Awake()
	{
		// Subscribed in Awake and unsubscribed in OnDestroy, matching the component's lifetime.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA2_RainbowCocktailToBeaver)
			Actor.ForceLoaderCheck();
	}
}
