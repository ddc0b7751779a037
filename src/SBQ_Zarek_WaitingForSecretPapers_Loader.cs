/// <summary>
/// Controls Zarek's waiting stage. While QA3_FindSecrets is incomplete, he sits at
/// ZarekSittingSpawn with SBQ_Zarek_WaitingForSecretPapers. CurrentDialog holds the mission dialog,
/// which that behaviour starts on click. After the act passes 4, he moves to
/// SBQ_Zarek_GiveMissionFindWhiteCane_Loader.
/// </summary>
public class SBQ_Zarek_WaitingForSecretPapers_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.QuestMan.IsCompleted(QuestId.QA3_FindSecrets);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 4;
		}
	}

	public override void SetActiveStoryState()
	{
		// When inactive, the scene and spawn point keep whatever values were stored before.
		if (!this.ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
			this.Actor.State.CurrentDialog = string.Empty;
		}
		else
		{
			this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
			this.Actor.State.SpawnPoint = "ZarekSittingSpawn";
			this.Actor.State.CurrentBehaviour = "SBQ_Zarek_WaitingForSecretPapers";
			this.Actor.State.CurrentDialog = DialogNames.QA3_ZarekGeeftMissieGeheimen;
		}
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Zarek_GiveMissionFindWhiteCane_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
