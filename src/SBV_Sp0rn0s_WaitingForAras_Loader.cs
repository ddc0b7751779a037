/// <summary>
/// Places the Sp0rn0s actor at the crash site spawn. Until the free-Aras quest is completed, it
/// gets a click dialog that is highlighted only while that dialog is unfinished and loses the
/// highlight when it plays; afterwards, highlight and behaviour are cleared. It is ready when the
/// fuel tank quest is completed, with the party loader as next.
/// </summary>
public class SBV_Sp0rn0s_WaitingForAras_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => nameof(SBV_Sp0rn0s_OnParty_Loader);
	protected override bool ActiveInStory => !StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.VA3_FreeAras);

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsCompleted(QuestId.VA5_FillFueltank);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.VernieCrashSite;
		this.Actor.State.SpawnPoint = "SpeurneusWaiting";

		if (!ActiveInStory)
		{
			this.Actor.Highlighted = false;
			this.Actor.State.CurrentBehaviour = string.Empty;
			return;
		}

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.OnClickDialog = DialogNames.VA3_SpeurneusVaderRaket;
		parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(parameters.OnClickDialog);
		parameters.DisableHighlightOnDialog = true;
	}
}
