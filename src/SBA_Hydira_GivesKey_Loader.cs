/*
 * Places Hydira singing on Cosmic Mountain. Until her key dialog has finished, she uses
 * SBA_Hydira_GivesKey with a highlighted dialog that gives the botanic garden key and takes the
 * Babel shell. Afterwards she has no behaviour and uses oneliner group 2.
 */
using Lornevel.Story;

public class SBA_Hydira_GivesKey_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA5_HydiraGivesKeyBotanicGarden);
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
		this.Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		this.Actor.State.SpawnPoint = "HydiraCosmicMountainSingingSpawn";

        if (this.ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.HighlightOnStart = true;
            parameters.OnClickDialog = DialogNames.AA5_HydiraGivesKeyBotanicGarden;
            parameters.ActionsOnDialog.AddItemToGive(ActorId.KeyBotanicGarden);
            parameters.ActionsOnDialog.AddItemToRemove(ActorId.BabelShell);
            // ForceLoaderOnItem is off; the check after the dialog comes from SBA_Hydira_GivesKey
            // calling ForceLoaderCheck when its cutscene ends.
            parameters.ForceLoaderOnItem = false;

            this.Actor.State.CurrentBehaviour = "SBA_Hydira_GivesKey";
        }
		else
		{
		    // Readiness is always false, so once the dialog has finished Hydira stays in this
		    // branch.
		    this.Actor.State.CurrentBehaviour = string.Empty;
            this.Actor.State.OnelinerGroup = 2;
		}
	}
}
