/*
 * Gives Jalvitia the crash-rocket text message dialog, highlighted until that dialog is finished.
 * The loader advances to the magnetic-field loader only once the message item is in the backpack.
 * That item is added by the tower screen behaviour, not by this click. So from act 2 on the loader
 * listens for backpack changes and forces a loader check when the message appears.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Jalvitia_GiveTextMessageCrashRocket_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Jalvitia_GiveTextMessageMagneticField_Loader";
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			// Finishing this dialog is also what the first tower screen waits for before it
			// highlights.
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_JalvitiaTextMessageCrashRocket);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Depends on the screen click, so the dialog ending alone does not advance this
			// loader.
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.TextMessageCrashRocket);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.SpawnPoint = "JalvitiaIdleSpawn";
		this.Actor.State.CurrentScene = GlobalNames.AquarieJalvitiaTower;
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_JalvitiaTextMessageCrashRocket;
		// Evaluation after the dialog clears the highlight state, because ActiveInStory then reads
		// false.
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		if (this.ActiveInStory)
		{
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
		}
	}

	private void Awake()
	{
		// Before act 2 no listener is added, so backpack changes then trigger no loader check from
		// here.
		if (GameController.Story.CurrentAct >= 2)
		{
			Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
		}
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
	}

	private void OnBackpackChanged()
	{
		// Other backpack changes are ignored; only the arrival of this message forces the check.
		if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.TextMessageCrashRocket))
		{
			this.Actor.ForceLoaderCheck();
		}
	}

	private const ActorId textMessage = ActorId.TextMessageCrashRocket;
}
