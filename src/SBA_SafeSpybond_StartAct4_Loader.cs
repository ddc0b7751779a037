/*
 * Puts the safe in the office scene with the SBA_SafeSpybond_SafeIsOpen behaviour until the
 * AA4_ArasColorKey dialog has finished. A DialogEnded listener compares each ended dialog with
 * that name and forces a loader check only when they match.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SafeSpybond_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_SafeSpybond_TakeColorKey_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_ArasColorKey);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		Actor.State.SpawnPoint = "SafeSpybondSpawn";
		// Unlike the other loaders here, this one sets a named behaviour directly rather than
		// applying default parameters.
		Actor.State.CurrentBehaviour = "SBA_SafeSpybond_SafeIsOpen";
	}

	private void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	private void OnDialogEnded(DialogMessageArgs args)
	{
		// Any other dialog that ends leaves the actor untouched.
		if (args.dialog == DialogNames.AA4_ArasColorKey)
		{
			Actor.ForceLoaderCheck();
		}
	}
}
