/*
 * Puts the salon-opening character at the salon entrance in the act-5 scene. This is active once
 * the water-balloon submission dialog records its end node, and it is done when the find-PIN quest
 * is completed.
 */
using Lornevel.Story;

public class SBD_Sp0rn0s_OpenApenSalon_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.DialogMan.GetDialogState(DialogNames.DA5_SubmissieWaterballonnen).GetBool("finishedendnode"); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FindPIN); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.DierieAct5SceneName;
        Actor.State.SpawnPoint = "SpeurneusEntranceApenSalonSpawn";
        Actor.State.CurrentBehaviour = "SBD_Sp0rn0s_OpenApenSalon";
        Actor.State.CurrentDialog = string.Empty;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBD_Sp0rn0s_PlayingInArcadia_Loader";
        // Chains straight to the arcade-playing loader and saves the state at once.
        new StateSaveRequest(Actor.State, false).Execute();
    }
}
