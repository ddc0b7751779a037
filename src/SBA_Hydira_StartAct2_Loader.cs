/// <summary>
/// Keeps the actor with an empty scene, spawn point and behaviour until the
/// AA2_SpeurneusAudioToAras dialog has finished, then hands over to the blame loader.
/// </summary>
public class SBA_Hydira_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Hydira_BlamesYou_Loader"; } }

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_SpeurneusAudioToAras); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = string.Empty;
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
