/// <summary>
/// Keeps Najade in the chem lab. While AA3_FindRecipeHorriblePotion is unassigned she offers the
/// no-result dialog, highlighted only until that dialog has been finished once. After assignment
/// her behaviour is cleared. She moves to her act 4 loader from act 4 on.
/// </summary>
public class SBA_Najade_NoResult_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Najade_StartAct4_Loader"; } }
	protected override bool ActiveInStory { get { return !QuestMan.IsAssigned(QuestId.AA3_FindRecipeHorriblePotion); } }
	public override bool IsReadyForNextBehaviour	{ get { return GameController.Story.CurrentAct >= 4; }	}	
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		Actor.State.SpawnPoint = "NajadeChemlabIdleSpawn";		
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			string dialog = DialogNames.AA3_NajadeNoResult;
			parameters.OnClickDialog = dialog;
			parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(dialog);
			parameters.DisableHighlightOnDialog = true;
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}	
}
