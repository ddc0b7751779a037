using Lornevel.Story;

public class SBV_Omnimaat_Broken_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		// Active only from act 5 on and until the Omnimaat is fixed.
		get { return GameController.Story.CurrentAct > 4 && !GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FixOmnimaat); }
	}
	
	public override bool IsReadyForNextBehaviour
	{
		//this is the end of the behaviour, don't continue to the next story
		get { return false; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "OmnimaatSpawnPoint";
		Actor.State.CurrentDialog = string.Empty;

		// Outside that window the actor stays in the swamp but without a behaviour.
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		
		Actor.State.CurrentBehaviour = "SBV_Omnimaat_Broken";
	}
	
	/// <summary>
	/// Nothing follows, since IsReadyForNextBehaviour is always false.
	/// </summary>
	public override void SetNextStoryState()
	{
		//leave empty
	}
}
