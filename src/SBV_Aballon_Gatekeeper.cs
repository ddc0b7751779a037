/// <summary>
/// Plays Aballon's gatekeeper dialog and starts the balloon-castle timelock when that dialog
/// reaches a set node. It then listens for timelock updates until that timelock has passed, and at
/// that point asks Aballon's loader to re-evaluate so the story can move on.
/// </summary>
public class SBV_Aballon_Gatekeeper :  DefaultStoryBehaviour
{
	private static readonly int TimelockMessageNode = 60;

	private bool IsTimelockPassed { get { return Lornevel.MonoSingleton<Lornevel.Story.TimelockManager>.Instance.IsTimelockPassed(Lornevel.Story.TimeLockId.VA3_BalloonCastle); } }

	protected override void AfterDialogActions(Lornevel.Story.DialogMessageArgs args)
	{
		if (args.node == TimelockMessageNode)
		{
			Lornevel.MonoSingleton<Lornevel.Story.TimelockManager>.Instance.ActivateTimelock(Lornevel.Story.TimeLockId.VA3_BalloonCastle);
		}
	}

	private void Awake()
	{
		Lornevel.Messenger.AddListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		Lornevel.Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
	}

	private void OnTimelockUpdated()
	{
		if (IsTimelockPassed)
		{
			// Stop listening first, because once the timelock has passed there is nothing left for
			// later updates to do.
			Lornevel.Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
			GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Aballon).ForceLoaderCheck();
		}
	}
}
