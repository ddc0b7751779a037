/*
 * Keeps the first time thief out of every scene, with empty scene, spawn and behaviour, until
 * dialog PA2_IntroRaven has finished. Then it advances to the minigame loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_TimeThiefOne_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBP_TimeThiefOne_StartMinigame_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_IntroRaven); }
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = string.Empty;
		this.Actor.State.SpawnPoint = string.Empty;
		this.Actor.State.CurrentBehaviour = string.Empty;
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
	/// Ignores every other dialog. For the intro dialog it calls ForceInitialize rather than
	/// ForceLoaderCheck.
	/// </summary>
	void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.PA2_IntroRaven)
		{
			Actor.ForceInitialize();
		}
	}
}
