/*
 * Keeps the actor in the QOffice scene with the SBV_MadameQ_WaitingOnFireProofSuit behaviour while
 * VA4_WinFireTest is assigned. It moves on to SBV_MadameQ_WaitingForTest_Loader once
 * VA4_MQGeeftMissieBewijzen is finished, which that behaviour starts after the correct suit.
 */
using Lornevel.Story;

public class SBV_MadameQ_WaitingOnFireProofSuit_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_WinFireTest);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_MQGeeftMissieBewijzen);
        }
    }

    public override void SetActiveStoryState()
    {
        // Set before the check, so spawn and scene are the same whether or not the quest is
        // assigned.
        Actor.State.SpawnPoint = "MadameQAppleSauceSpawn";
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        Actor.State.CurrentBehaviour = "SBV_MadameQ_WaitingOnFireProofSuit";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_WaitingForTest_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
