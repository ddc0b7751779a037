/*
 * Keeps Balthasar at the Port Aquas idle spawn, highlighted, with the fix-ship reminder as his
 * click dialog. He hands over to SBA_Balthasar_WorkingAtMadameQOffice_Loader once that reminder
 * has been finished. The same finished dialog also moves both puffins' act-three loaders on.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_Balthasar_RemindsToFixShip_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Balthasar_WorkingAtMadameQOffice_Loader).Name; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_BalthasarReminderFixShip);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = GlobalNames.BalthasarPortAquasIdleSpawn;

        DefaultStoryBehaviourParameters behaviourParameters =
            ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParameters.OnClickDialog = DialogNames.AA3_BalthasarReminderFixShip;
        behaviourParameters.HighlightOnStart = true;
        behaviourParameters.DisableHighlightOnDialog = true;
    }
}
