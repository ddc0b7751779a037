/*
 * Places Verna at the lava village spawn. While the gluestones quest is assigned, she gets a
 * highlighted dialog that, when played, assigns the fire pepper pie quest and gives its recipe
 * item, with the ForceLoader evaluation; otherwise her behaviour is cleared. The loader is ready
 * once the pie quest is assigned, then moves to the waiting-for-pie loader and saves.
 */
using Lornevel.Story;

public class SBV_Verna_GiveMissionPie_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_BakeGluestones); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_BakeFirePepperPie);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
		this.Actor.State.SpawnPoint = "VernaSpawn";

		if (!ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = true;
		parameters.DisableHighlightOnDialog = true;
		parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		parameters.OnClickDialog = DialogNames.VA3_VernaGeeftMissieVuurpepertaart;
		parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_BakeFirePepperPie);
		parameters.ActionsOnDialog.AddItemToGive(ActorId.FirePepperPieRecipe);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = nameof(SBV_Verna_WaitingForPie_Loader);
		StateSaveRequest.SaveState(this.Actor.State);
	}
}
