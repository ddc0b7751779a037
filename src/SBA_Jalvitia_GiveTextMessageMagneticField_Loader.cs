/*
 * Gives Jalvitia the magnetic-field text message dialog, highlighted until that dialog is
 * finished. The loader moves to the stop-storm quest loader once the message item is in the
 * backpack. A backpack-change listener, added on Awake regardless of act and removed on destroy,
 * forces a loader check when the message appears, since the second tower screen adds it.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Jalvitia_GiveTextMessageMagneticField_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Jalvitia_GiveQuestStopStorm_Loader";
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			// Finishing this dialog arms the second tower screen, whose dialog check uses the same
			// name.
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_JalvitiaTextMessageMagneticField);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Satisfied by the screen click, not by this actor's dialog.
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.TextMessageMagneticField);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.SpawnPoint = "JalvitiaIdleSpawn";
		this.Actor.State.CurrentScene = GlobalNames.AquarieJalvitiaTower;
		DefaultStoryBehaviourParameters defaultStoryBehaviourParameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		defaultStoryBehaviourParameters.OnClickDialog = DialogNames.AA2_JalvitiaTextMessageMagneticField;
		defaultStoryBehaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
		if (this.ActiveInStory)
		{
			defaultStoryBehaviourParameters.HighlightOnStart = true;
			defaultStoryBehaviourParameters.DisableHighlightOnDialog = true;
		}
	}

	private void Awake()
	{
		// Unlike the crash-rocket loader, this subscription has no act condition.
		Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
	}

	private void OnBackpackChanged()
	{
		// Any backpack change is checked, but only this message's presence forces the loader
		// check.
		if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.TextMessageMagneticField))
		{
			this.Actor.ForceLoaderCheck();
		}
	}

	private const ActorId textMessage = ActorId.TextMessageMagneticField;
}
