/*
 * Places the TV in the office and gives it the pin behaviour only while the asks-PIN dialog is
 * finished and the tablet is not in the backpack. It never reports ready. Every ended dialog
 * forces a loader check, so the behaviour appears as soon as the right dialog ends; the listener
 * is added in Awake and removed in OnDestroy.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_TvPinCode_StartAct1_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA1_KosmonAsksPINCode) && 
				!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PinCodeTablet);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return false;
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		base.Actor.State.SpawnPoint = "PinCodeSpawn";
		base.Actor.State.CurrentBehaviour = ActiveInStory ? "SBA_TvPinCode_StartAct1" : string.Empty;
	}

	private void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	private void OnDialogFinished(DialogMessageArgs args)
	{			
		// We can't know the dialog isn't connected...so better to just check this on every dialog
		base.Actor.ForceLoaderCheck();
	}
}
