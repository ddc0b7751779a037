/*
 * Stations the actor with a dialog that stays highlighted until it is first finished, and marks
 * the actor as a quest target. SetNextStoryState sets that marker back to inactive before the base
 * handover, so the icon is reset before the act 4 loader takes over.
 */
using Lornevel.Story;

public class SBP_Kangoeroe_RecogniseKronman_Loader : StoryBehaviourLoader
{	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 3;
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_Kangoeroe_StartAct4_Loader";
		}
	}
	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
		Actor.State.SpawnPoint = "KangoeroeRecogniseKronmanSpawn";

		DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.PA3_KangarooGatekeeper;
		parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_KangarooGatekeeper);
		parameters.DisableHighlightOnDialog = true;

		Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
	}

	public override void SetNextStoryState()
	{
		Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		base.SetNextStoryState();
	}
}
