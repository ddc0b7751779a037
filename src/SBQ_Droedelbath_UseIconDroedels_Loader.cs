/*
 * Configures the droedel bath's second stage at QuestieEdge as a Droedeltje use icon. Its item
 * action removes 10 Droedeltjes, completes the Droedels condition of QA3_MakeDroedelbath, ticks
 * the Droedelbath checklist and plays the feedback dialog. Once that condition is completed it
 * hands over to SBQ_Droedelbath_UseIconLillyFlowers_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Droedelbath_UseIconDroedels_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			QuestManager questMan = GameController.Story.QuestMan;
			string completedCondition = QuestConditions.QA3_MakeDroedelbath.Droedels;
			// Only the Droedels condition counts here; the water and lilies conditions are not
			// checked.
			return questMan.GetQuest(QuestId.QA3_MakeDroedelbath).HasCompletedCondition(completedCondition);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		this.Actor.State.SpawnPoint = "DroedelbathSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.UseIconItem = ActorId.Droedeltje;
		defaultStoryBehaviourParameters.OnItemDialog = DialogNames.QA3_GeitGiesUseIconDroedeltjes;
		defaultStoryBehaviourParameters.ActionsOnItem.SetConditionsToComplete(QuestId.QA3_MakeDroedelbath, new string[]
		{
			QuestConditions.QA3_MakeDroedelbath.Droedels
		});
		// There is one removal per droedel, 10 in all, matching the 10 the frog gives.
		for (int i = 0; i < SBQ_Droedelbath_UseIconDroedels_Loader.amountOfDroedeltjes; i++)
		{
			defaultStoryBehaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.Droedeltje);
		}
		defaultStoryBehaviourParameters.ActionsOnItem.SetChecklistItems(ActorId.ListDroedelbath, ActorId.Droedeltje);
		defaultStoryBehaviourParameters.ForceLoaderOnItem = true;
		this.Actor.State.CurrentBehaviour = "SBQ_Droedelbath_UseIconDroedels";
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Droedelbath_UseIconLillyFlowers_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}

	private static readonly int amountOfDroedeltjes = 10;
}
