/*
 * Places Balthasar's broken ship at its abyss spawn with no behaviour. It hands over to the
 * at-beach loader once the fix-ship reminder dialog has finished.
 */
using Lornevel.Story;

public class SBA_BalthasarShip_Broken_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_BalthasarShip_AtBeach_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_BalthasarReminderFixShip);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "BalthasarShipBroken";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
