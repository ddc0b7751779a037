/*
 * First droedel bath stage at QuestieEdge: it runs SBQ_Droedelbath_UseIconWater while
 * QA3_MakeDroedelbath is assigned. It hands over to SBQ_Droedelbath_UseIconDroedels_Loader once
 * the Water condition is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Droedelbath_UseIconWater_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.QA3_MakeDroedelbath);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			QuestManager questMan = GameController.Story.QuestMan;
			string completedCondition = QuestConditions.QA3_MakeDroedelbath.Water;
			return questMan.GetQuest(QuestId.QA3_MakeDroedelbath).HasCompletedCondition(completedCondition);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		this.Actor.State.SpawnPoint = "DroedelbathSpawn";
		// Before the quest is assigned, the bath stands at its spawn with no behaviour.
		if (!this.ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
		else
		{
			this.Actor.State.CurrentBehaviour = "SBQ_Droedelbath_UseIconWater";
		}
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Droedelbath_UseIconDroedels_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
