/*
 * Places VeiliGeit at the vortex generator and picks the click dialog by timelock state: the
 * active dialog until the vortex timelock has passed, and the done dialog after. Ending the active
 * dialog activates the timelock. Each timelock update forces a loader check, which re-runs this
 * choice. Listeners are added in Awake and removed in OnDestroy, and the loader becomes ready in
 * act 2 or later.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_VeiliGeit_InspectingVortexGenerator_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 1;
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_VeiliGeit_StartAct2_Loader";
		}
	}
	
	protected override bool ActiveInStory
	{
		get
		{
			return !MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.AA1_VortexGenerator);
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
		base.Actor.State.SpawnPoint = "VeiligeitVortexIdleSpawn";
		var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		if (ActiveInStory)
		{
			string dialog = DialogNames.AA1_VeiliGeitTimelock_active;
			param.OnClickDialog = dialog;
			// Highlighted only until this dialog has been finished once, and the highlight is
			// dropped when the dialog plays.
			param.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(dialog);
			param.DisableHighlightOnDialog = true;
		}
		else
		{
			string dialog = DialogNames.AA1_VeiliGeitTimelock_done;
			param.OnClickDialog = dialog;
			// Same rule for the done dialog, so a player who finished the active dialog is
			// highlighted again for this one.
			param.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(dialog);
			param.DisableHighlightOnDialog = true;
		}
	}

	private void Awake()
	{
		Messenger.AddListener(Messages.UnlockedTimelocksUpdated, OnTimelocksUpdated);
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelocksUpdated);
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnTimelocksUpdated()
	{
		Actor.ForceLoaderCheck();
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.AA1_VeiliGeitTimelock_active)
		{
			MonoSingleton<TimelockManager>.Instance.ActivateTimelock(TimeLockId.AA1_VortexGenerator);
		}
	}
}
