/*
 * Places Madame Q in the Q office with the miniscope behaviour. She is ready once the water-slide
 * quest is completed, and then she is handed to the binoculars loader.
 */
using UnityEngine;

public class SBD_MadameQ_FetchMiniscope_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FinishWaterSlide);} }
	protected override bool ActiveInStory { get { return true; } }

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
		Actor.State.SpawnPoint = "DierieMission";
		Actor.State.CurrentBehaviour = "SBD_MadameQ_FetchMiniscope";
		// Saves only when IsDirty is set, whereas SetNextStoryState always saves.
		if(Actor.State.IsDirty) new Lornevel.Story.StateSaveRequest(Actor.State, false).Execute();
	}

	public override void SetNextStoryState ()
	{
		Actor.State.Loader = "SBD_MadameQ_AsksForBinoculars_Loader";
		new Lornevel.Story.StateSaveRequest(Actor.State, false).Execute();
	}
}
