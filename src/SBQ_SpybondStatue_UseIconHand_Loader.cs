/*
 * Final SpybondStatue stage in QuestieVillage: while QA2_HelpHop is open, the statue takes a
 * HandSpybond use icon. That icon removes the hand, completes HelpedHop, gives an Alternator and
 * plays the mission-done dialog. After that the behaviour is cleared, and because this loader is
 * never ready, none follows it.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_SpybondStatue_UseIconHand_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.QuestMan.IsCompleted(QuestId.QA2_HelpHop);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieVillage;
		this.Actor.State.SpawnPoint = "SpybondStatueSpawn";
		// Once HelpHop is completed, the next setup clears the behaviour and the statue stays at
		// its spawn with no interaction.
		if (this.ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnItemDialog = DialogNames.QA2_HopMissieStandbeeldDone;
			defaultStoryBehaviourParameters.UseIconItem = ActorId.HandSpybond;
			defaultStoryBehaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.HandSpybond);
			defaultStoryBehaviourParameters.ActionsOnItem.SetConditionsToComplete(QuestId.QA2_HelpHop, new string[]
			{
				QuestConditions.QA2_HelpHop.HelpedHop
			});
			defaultStoryBehaviourParameters.ActionsOnItem.AddItemToGive(ActorId.Alternator);
			this.Actor.State.CurrentBehaviour = "SBQ_SpybondStatue_UseIconHand";
		}
		else
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	public override void SetNextStoryState()
	{
	}
}
