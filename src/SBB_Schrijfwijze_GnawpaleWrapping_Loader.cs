/*
 * Keeps the gnawpale behaviour active until dialog BA4_TEnCUseIconKnaagpaal has finished; after
 * that the behaviour name is empty but scene, spawn point and dialog stay. It becomes ready once
 * CurrentAct is above 4, for example act 5, then hands the actor to
 * SBB_Schrijfwijze_DriveAwayKobolds_Loader and saves.
 */
using Lornevel.Story;

public class SBB_Schrijfwijze_GnawpaleWrapping_Loader : StoryBehaviourLoader
{
	#region StoryBehaviourLoader Overrides

	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_TEnCUseIconKnaagpaal);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 4;
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
		Actor.State.SpawnPoint = "Schrijfwijze";
		Actor.State.CurrentDialog = DialogNames.BA4_SchrijfwijzeKnaagpaal;
		Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Schrijfwijze_GnawpaleWrapping" : string.Empty;
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBB_Schrijfwijze_DriveAwayKobolds_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
	#endregion
}
