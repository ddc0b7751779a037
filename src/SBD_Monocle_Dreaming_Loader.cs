/*
 * Activates after the water-balloon deal dialog, the same condition that makes the detect-player
 * loader ready, and places Monocle at MonocleSpawn in the Act 5 scene. It is ready once the
 * binoculars quest is completed.
 */
using Lornevel.Story;

public class SBD_Monocle_Dreaming_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_DealSpeurneus_SubmissieWaterballonnen); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ReturnBinoculars); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
		Actor.State.SpawnPoint = "MonocleSpawn";
		Actor.State.CurrentBehaviour = "SBD_Monocle_Dreaming";
		Actor.State.CurrentDialog = string.Empty;
	}

	public override void SetNextStoryState()
	{
		// Ends the loader chain and moves Monocle to the circus scene with the party behaviour and
		// no dialog, then saves.
		Actor.State.Loader = string.Empty;
		Actor.State.CurrentScene = GlobalNames.DierieAct3CircusSceneName;
		Actor.State.SpawnPoint = "MonocleSpawn";
		Actor.State.CurrentBehaviour = "SBD_Monocle_InLoveAtParty";
		Actor.State.CurrentDialog = string.Empty;

		var request = new StateSaveRequest(Actor.State);
		request.Execute();
	}
}
