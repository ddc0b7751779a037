/*
 * Places Poppy at the beach spawn with no behaviour, and hands over to
 * SBA_AtlanticPuffinPoppy_GiveQuestSaveFopStaartjes_Loader once Balthasar's fix-the-ship reminder
 * dialog has been finished.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_AtlanticPuffinPoppy_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_AtlanticPuffinPoppy_GiveQuestSaveFopStaartjes_Loader).Name; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_BalthasarReminderFixShip); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = GlobalNames.PoppyBeachIdleSpawn;

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
