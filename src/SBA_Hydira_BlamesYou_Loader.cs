/*
 * Stands the actor at the onsen spawn on the cosmic mountain with the blame dialog on click,
 * highlighted until that dialog has finished once. Completing the harp recovery quest hands over
 * to the botanic garden loader.
 */
using Lornevel.Story;

public class SBA_Hydira_BlamesYou_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Hydira_AngryInBotanicGarden_Loader"; } }

	protected override bool ActiveInStory
	{
		get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_HydiraBlamesYou); }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return QuestMan.IsCompleted(QuestId.AA2_RecoverHarpFromHydira); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "HydiraAtOnsenFuriousSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		param.OnClickDialog = DialogNames.AA2_HydiraBlamesYou;
		if (ActiveInStory)
		{
			param.HighlightOnStart = true;
			param.DisableHighlightOnDialog = true;
		}
	}
}
