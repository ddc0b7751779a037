/*
 * Places Oculientje at its Arcadia spawn. While the own-pincode quest is not completed, it sets an
 * unhighlighted click dialog and the number minigame behaviour; after that, the behaviour and
 * dialog are cleared. It is ready once the fuel tank quest is completed and names the party loader
 * as next.
 */
using Lornevel.Networking;

public class SBV_Oculientje_WaitingForNumber_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader => nameof(SBV_Oculientje_OnParty_Loader);

	protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.VA3_GetOwnPincode);

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsCompleted(QuestId.VA5_FillFueltank);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.ArcadiaSceneName;
		this.Actor.State.SpawnPoint = "OculientjeSpawn";

		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			Actor.State.CurrentDialog = string.Empty;
			return;
		}

		var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		parameters.HighlightOnStart = false;
		parameters.OnClickDialog = DialogNames.VA3_OculientjePINCodeCijfer;

		this.Actor.State.CurrentBehaviour = nameof(SBV_Oculientje_NumberMinigame);
	}
}
