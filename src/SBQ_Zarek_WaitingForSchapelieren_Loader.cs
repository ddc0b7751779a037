/// <summary>
/// Keeps Zarek at ZarekSpawn replaying the mission dialog until QA3_HelpZarek is completed, then
/// moves to SBQ_Zarek_GiveMissionSecretPapers_Loader and saves.
/// </summary>
public class SBQ_Zarek_WaitingForSchapelieren_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			// Active and ready are exact opposites, so this stage is active exactly until it can
			// advance; the parameters are applied either way.
			return !GameController.Story.QuestMan.IsCompleted(QuestId.QA3_HelpZarek);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.QA3_HelpZarek);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.QuestieEdge;
		this.Actor.State.SpawnPoint = "ZarekSpawn";
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.QA3_ZarekGeeftMissieSchapelier;
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_Zarek_GiveMissionSecretPapers_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
