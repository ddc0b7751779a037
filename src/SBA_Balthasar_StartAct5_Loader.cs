/*
 * Keeps Balthasar hidden, with empty scene, spawn point and behaviour, until Hydira's key dialog
 * has finished. Then it names the BackForHydira loader as next. A cutscene-ended listener
 * re-initializes the actor.
 */
using Lornevel;

public class SBA_Balthasar_StartAct5_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Balthasar_BackForHydira_Loader";
		}
	}

    public override bool IsReadyForNextBehaviour
    {
        get
        {
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_HydiraGivesKeyBotanicGarden);
        }
    }

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = string.Empty;
		this.Actor.State.SpawnPoint = string.Empty;
		this.Actor.State.CurrentBehaviour = string.Empty;
	}
	
	private void Awake()
	{
		Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneComplete);
	}
	
	private void OnDestroy()
	{
		Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneComplete);
	}

    /// <summary>
    /// The cutscene name in arg is ignored, so every cutscene that ends re-initializes the actor,
    /// not only the one after the key dialog.
    /// </summary>
    private void OnCutsceneComplete(string arg)
	{
		this.Actor.ForceInitialize();
	}
}
