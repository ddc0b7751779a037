/*
 * Sets VeiliGeit at the lab desk. Until the bring-MQ quest is assigned, clicking plays the
 * close-door dialog, highlighted until that dialog has finished once; after that, the behaviour is
 * cleared. The loader is ready once the airtight-suit quest is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_VeiliGeit_StartAct1_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.AA1_FindAirtightSuit);
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA1_BringMQ);
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		base.Actor.State.SpawnPoint = "VeiliGeitKabinetDeskIdleSpawn";
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA1_VeiliGeitCloseDoor;
			defaultStoryBehaviourParameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(defaultStoryBehaviourParameters.OnClickDialog);
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
			// Returns early, so the behaviour is cleared only when inactive.
			return;
		}
		base.Actor.State.CurrentBehaviour = string.Empty;
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_VeiliGeit_GivesQuestSecureDangerousShip_Loader";
		}
	}
}
