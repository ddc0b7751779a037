/*
 * Puts Morten, highlighted, at MortenSpawn in Jismondi with the SBP_Morten_CallsTheTimeThiefs
 * behaviour until dialog PA4_MortenCallsTimeThieves has finished. The dialog assigns
 * PA4_StopTimeThiefTwo, which makes this state ready for SBP_Morten_MortenHasLeftAgain_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Morten_CallsTheTimeThiefs_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_Morten_MortenHasLeftAgain_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.PA4_StopTimeThiefTwo); }
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_MortenCallsTimeThieves);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "MortenSpawn";

		if(ActiveInStory)
		{
			var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			behaviourParameters.HighlightOnStart = true;
			behaviourParameters.DisableHighlightOnDialog = true;
			behaviourParameters.OnClickDialog = DialogNames.PA4_MortenCallsTimeThieves;
			behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA4_StopTimeThiefTwo);
			// Assigned after the parameters are applied, so the behaviour named here is the one
			// the state holds when this method returns.
			Actor.State.CurrentBehaviour = "SBP_Morten_CallsTheTimeThiefs";
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
