/// <summary>
/// Keeps the actor at the bar with the Sibold help dialog on click, highlighted until that dialog
/// has finished once. Hands over to the act 2 end loader when the ClearWaterOnsen quest is
/// assigned.
/// </summary>
public class SBA_HippieHamster_WantsYouToHelpSibold_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_HippieHamster_EndAct2_Loader"; } }

	protected override bool ActiveInStory
	{
		get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_HippieHamsterHelpSibold); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsAssigned(QuestId.AA2_ClearWaterOnsen); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.OnClickDialog = DialogNames.AA2_HippieHamsterHelpSibold;
		if (ActiveInStory)
		{
			param.DisableHighlightOnDialog = true;
			param.HighlightOnStart = true;
		}
	}
}
