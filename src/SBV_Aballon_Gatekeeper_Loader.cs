/// <summary>
/// Places Aballon outside the tower with the gatekeeper behaviour and a click dialog, and holds him
/// there until every act-three exit condition holds. It then points the actor at the
/// timelock-passed loader and saves that state.
/// </summary>
public class SBV_Aballon_Gatekeeper_Loader : StoryBehaviourLoader
{
	/// <summary>
	/// True only when both quests are completed, the audio quest is assigned and the timelock has
	/// passed; if any one of these is false, Aballon stays here.
	/// </summary>
	public static bool IsReadyToEndVernieAct3
	{
		get
		{
			var qm = GameController.Story.QuestMan;

			return qm.IsCompleted(QuestId.VA3_FreeRocket) &&
					qm.IsCompleted(QuestId.VA3_BuildDam) &&
					qm.IsAssigned(QuestId.VA3_ListenAudio) &&
					Lornevel.Story.TimelockManager.Instance.IsTimelockPassed(Lornevel.Story.TimeLockId.VA3_BalloonCastle);
		}
	}

	protected override bool ActiveInStory { get { return true; } }
	public override bool IsReadyForNextBehaviour { get { return IsReadyToEndVernieAct3; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
		Actor.State.SpawnPoint = "AballonSpawn";

		var behaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

		behaviourParameters.HighlightOnStart = true;
		behaviourParameters.DisableHighlightOnDialog = false;

		behaviourParameters.OnClickDialog = DialogNames.VA3_AballonGatekeeper;

		Actor.State.CurrentBehaviour = "SBV_Aballon_Gatekeeper";
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Aballon_TimelockVA3Passed_Loader";

		Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
	}
}
