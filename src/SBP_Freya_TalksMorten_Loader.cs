/*
 * While the timeline quest is assigned, gives the actor a click dialog that stays highlighted only
 * until that dialog has been finished once. Otherwise the behaviour is cleared and the actor
 * simply stands at its spawn. Either way it stays until act 4.
 */
using Lornevel.Story;

public class SBP_Freya_TalksMorten_Loader : StoryBehaviourLoader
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
			return "SBP_Freya_StartAct4_Loader";
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.PA3_RestoreTimeline);
		}
	}

	public override void SetActiveStoryState()
	{	
		Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaCyrimexschool;
		Actor.State.SpawnPoint = "FreyaSpawn";

		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			parameters.OnClickDialog = DialogNames.PA3_FreyaTalksMorten;
			// When the loader runs after the dialog has been finished, the highlight is off from
			// the start.
			parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_FreyaTalksMorten);
			parameters.DisableHighlightOnDialog = true;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
