/*
 * Keeps the second time thief with empty scene, spawn and behaviour until the
 * PA4_MortenCallsTimeThieves dialog has finished, then hands over to the minigame loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_TimeThiefTwo_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_TimeThiefTwo_StartMinigame_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_MortenCallsTimeThieves); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}
	
	void Awake()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	/// <summary>
	/// Every other dialog ending is ignored; this is the dialog IsReadyForNextBehaviour checks, so
	/// the actor is reinitialized as soon as it ends.
	/// </summary>
	void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.PA4_MortenCallsTimeThieves)
		{
			Actor.ForceInitialize();
		}
	}

}
