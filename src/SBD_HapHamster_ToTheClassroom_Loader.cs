/*
 * Places the hamster in the refectory. While the feeding dialog is finished it uses the talk spawn
 * and the to-the-classroom behaviour, and otherwise the cooking spawn with no behaviour.
 * Completing both the repay and monkey-pie quests ends this step, and the next state resets
 * loader, dialog and behaviour fields to the cooking spawn and saves them.
 */
using Lornevel.Story;

public class SBD_HapHamster_ToTheClassroom_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        // Both quests must be completed; finishing only one keeps this loader in charge.
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_RepayHap) && GameController.Story.QuestMan.IsCompleted(QuestId.DA1_MakeMonkeyPie); }
    }

    protected override bool ActiveInStory
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA1M1_VoederVerrekijkerMissie); }
    }

    /// <summary>
    /// This method only writes the state fields; the save call appears only in SetNextStoryState.
    /// </summary>
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "HapHamsterTalkSpawn";
            Actor.State.CurrentBehaviour = "SBD_HapHamster_ToTheClassroom";
        }
        else
        {
            Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = string.Empty;
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.CurrentBehaviourState = string.Empty;
        StateSaveRequest.SaveState(Actor.State);
    }
}
