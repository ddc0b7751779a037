/*
 * Makes the recipe-giving behaviour active once CurrentAct is above 3 and ready to advance once
 * RecipeBriBraBread is in the backpack. Its next step hands the actor to
 * SBB_Ostrich_BriBraBrood_Loader and saves the state.
 */
using Lornevel.Story;
using Actor = Lornevel.Story.Actor;

public class SBB_Ostrich_GiveFoamballQuest_Loader : StoryBehaviourLoader
{
	#region StoryBehaviourLoader Overrides

	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.CurrentAct > 3;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.BackPack.ContainsActor(InstanceIds.RecipeBriBraBread);
		}
	}


	public override void SetActiveStoryState()
	{
		// When not active, for example in act 3 or earlier, nothing is written, so the previously
		// stored scene, dialog and behaviour remain.
		if (ActiveInStory)
		{
			Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
			Actor.State.CurrentDialog = DialogNames.BA4_StruisvogelGeeftMissieBrood;
			Actor.State.SpawnPoint = "OstrichFoamballSpawn";
			Actor.State.CurrentBehaviour = "SBB_Ostrich_GiveFoamballQuest";
		}
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBB_Ostrich_BriBraBrood_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
	#endregion
}
