/*
 * Keeps Kosmon out of every scene until the ship repair reminder dialog is finished. When moving
 * on, it switches the actor to the ape prefab.
 */
using Lornevel.Story;

public class SBA_Kosmon_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Kosmon_PlayingInTree_Loader";

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_BalthasarReminderFixShip);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    public override void SetNextStoryState()
    {
        // Set before the base call so the new prefab is in the state before the base moves on to
        // the next stage.
        Actor.State.Prefab = "DrKosmonApe";
        base.SetNextStoryState();
    }
}
