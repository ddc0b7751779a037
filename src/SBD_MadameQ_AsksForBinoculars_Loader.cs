/*
 * Activates once the water-slide quest is completed, placing MadameQ in the Act 5 scene with the
 * request dialog. It is ready to move on when that dialog has finished or the backpack already
 * holds the binoculars. The next loader is the binoculars hand-in, and the state is saved
 * immediately.
 */
using Lornevel.Story;

public class SBD_MadameQ_AsksForBinoculars_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FinishWaterSlide); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_MQStrengEnVraagVerrekijker) ||
			GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Binoculars); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
		Actor.State.SpawnPoint = "MadameQBinocularsMission";
		Actor.State.CurrentBehaviour = "SBD_MadameQ_AsksForBinoculars";
		Actor.State.CurrentDialog = DialogNames.DA5_MQStrengEnVraagVerrekijker;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBD_MadameQ_UseIconBinoculars_Loader";

		var request = new StateSaveRequest(Actor.State);
		request.Execute();
	}
}
