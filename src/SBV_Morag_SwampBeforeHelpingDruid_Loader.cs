/*
 * Places Morag at SpawnPointMorag in the swamp. While quest VA2_HelpDelton is assigned, Morag is
 * highlighted and opens dialog VA2_MoragVraagHulpDelton on click. Readiness is that same dialog
 * finishing, and SetNextStoryState records SBV_Morag_WaitingToHelpDroedeldruid_Loader and saves.
 */
using Lornevel.Story;

public class SBV_Morag_SwampBeforeHelpingDruid_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_HelpDelton);
        }
    }

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA2_MoragVraagHulpDelton);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnPointMorag";

        // Outside that window the behaviour name is emptied rather than set to an idle one, but
        // the scene and spawn point above still apply.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.OnClickDialog = DialogNames.VA2_MoragVraagHulpDelton;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Morag_WaitingToHelpDroedeldruid_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
