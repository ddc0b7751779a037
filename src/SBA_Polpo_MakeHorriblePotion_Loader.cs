/*
 * Places Polpo in the abyss with the trinket click dialog. Before that dialog has been finished,
 * he is highlighted and finishing it forces a loader check. Afterwards he takes
 * SBA_Polpo_ReceivesATrinket and accepts the trinket. The trinket dialog assigns
 * AA3_FindRecipeHorriblePotion, which readies the recap loader.
 */
using Lornevel.Story;

public class SBA_Polpo_MakeHorriblePotion_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_PolpoOnClickTrinketThree);			
		}
	}
	public override bool IsReadyForNextBehaviour	{ get { return QuestMan.IsAssigned(QuestId.AA3_FindRecipeHorriblePotion); } }
	protected override string NextStoryStateLoader { get { return "SBA_Polpo_HorriblePotionRecap_Loader"; } }
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
		DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();		
		if (ActiveInStory)
		{
			parameters.OnClickDialog = DialogNames.AA3_PolpoOnClickTrinketThree;
			parameters.UseIconItem = ActorId.Trinket;
			parameters.OnItemDialog = DialogNames.AA3_PolpoUseIconTrinketThree;	
			parameters.ActionsOnItem.AddQuestToAssign(QuestId.AA3_FindRecipeHorriblePotion);			
			Actor.State.CurrentBehaviour = "SBA_Polpo_ReceivesATrinket";
		}
		else
		{
			// The forced loader evaluation after this dialog lets the next loader pass see the
			// finished dialog and switch to the trinket setup.
			parameters.OnClickDialog = DialogNames.AA3_PolpoOnClickTrinketThree;
			parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			parameters.HighlightOnStart = true;
			parameters.DisableHighlightOnDialog = true;
		}
	}	
}
