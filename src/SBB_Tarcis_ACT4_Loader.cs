/*
 * Loader for Tarcis while the earring quest runs. It is active while BA4_FindEarringEsmeralda is
 * active and the earring is not yet in the backpack. It is ready once that quest is completed and
 * the BA4_SchrijfwijzeKnaagpaal dialog has finished, and then the water gnawpale loader takes
 * over.
 */
using Lornevel.Story;

public class SBB_Tarcis_ACT4_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get {
            return GameController.Story.QuestMan.IsActive(QuestId.BA4_FindEarringEsmeralda)
            && !GameController.Story.BackPack.ContainsActor(InstanceIds.EarringEsmeralda); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SchrijfwijzeKnaagpaal)
                   && GameController.Story.QuestMan.IsCompleted(QuestId.BA4_FindEarringEsmeralda);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
        Actor.State.CurrentDialog = DialogNames.BA4_TEnCOorringBoom;
        // The spawn moves to "TarcisNibblePale" once the gnawpale use-icon dialog has finished;
        // when the loader is not active the behaviour name is cleared, but the dialog is still
        // set.
        Actor.State.SpawnPoint = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_TEnCUseIconKnaagpaal) ? "TarcisNibblePale" : "Tarcis";
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Tarcis_ACT4" : string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Tarcis_WaterGnawpale_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
