/*
 * Places Sainkho stitching at the ice bank. While AA4_CatchThiefs is not completed, Sainkho takes
 * a chocolate pie in exchange for the arctic suit. Using the pie removes it, gives the suit, sets
 * the GotPie condition on that quest and forces the loader. Readiness is the assignment of
 * AA4_ExtractAquamarinesFromIce, re-checked by a listener for quest id 374.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Sainkho_WaitingForPie_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Sainkho_AssignedExtractAquamarinesFromIce_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.AA4_ExtractAquamarinesFromIce);
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			// This tests completion rather than assignment, because AA4_CatchThiefs is already
			// assigned by the time this loader is reached from the pelts loader.
			return !QuestMan.IsCompleted(QuestId.AA4_CatchThiefs);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "SainkhoIcebankStitchingSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA4_SainkhoOnClickChocolatePie;
			defaultStoryBehaviourParameters.OnItemDialog = DialogNames.AA4_SainkhoUseIconChocolatePie;
			defaultStoryBehaviourParameters.UseIconItem = ActorId.ChocolatePie;
			defaultStoryBehaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.ChocolatePie);
			defaultStoryBehaviourParameters.ActionsOnItem.AddItemToGive(ActorId.ArcticSuit);
			// This marks the GotPie condition only; ActiveInStory turns false only once QuestMan
			// reports the quest as completed.
			defaultStoryBehaviourParameters.ActionsOnItem.SetConditionsToComplete(QuestId.AA4_CatchThiefs, QuestConditions.AA4_CatchThiefs.GotPie);
			defaultStoryBehaviourParameters.ForceLoaderOnItem = true;
		}
		else
		{
			// After completion Sainkho stays at the stitching spawn with no story behaviour until
			// the next quest is assigned.
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		// Other quest assignments are ignored.
		if (args.quest.Id == 374)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
