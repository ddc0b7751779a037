/*
 * Activates after the first-meeting dialog, placing Monocle at MonocleBinocularsSpawn in the Act 5
 * scene in the Flee oneliner group. It is ready after the water-balloon deal dialog. The next
 * loader is the dreaming one, and the state is saved immediately.
 */
using Lornevel.Story;

public class SBD_Monocle_DetectPlayer_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_OntmoetingSnorduif); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_DealSpeurneus_SubmissieWaterballonnen); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
		Actor.State.SpawnPoint = "MonocleBinocularsSpawn";
		Actor.State.CurrentBehaviour = "SBD_Monocle_DetectPlayer";
		Actor.State.CurrentDialog = string.Empty;
		Actor.State.OnelinerGroup = (int)OneLinerGroup.Flee;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBD_Monocle_Dreaming_Loader";

		var request = new StateSaveRequest(Actor.State);
		request.Execute();
	}
}
