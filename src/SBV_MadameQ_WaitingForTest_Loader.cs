/*
 * Places the actor by the state of the VA4_WinFireTest quest. Once VA5_MakeFuel is completed, the
 * actor is handed to SBV_MadameQ_WaitingForFuel_Loader and that state is saved.
 */
using Lornevel.Story;

public class SBV_MadameQ_WaitingForTest_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.VA4_WinFireTest);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA5_MakeFuel);
        }
    }

    public override void SetActiveStoryState()
    {
        if (!ActiveInStory)
        {
            // Inactive branch, when the fire test quest is completed: the actor moves to the
            // QOffice scene and gets string.Empty instead of a behaviour name.
            Actor.State.SpawnPoint = "MadameQPincodeSpawn";
            Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
            Actor.State.CurrentBehaviour = string.Empty;
        }
        else
        {
            Actor.State.SpawnPoint = "MadameQSpawn";
            Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
            // Active branch: clicking the actor plays VA4_MadameGeeftMissieBewijzen2 while the
            // SBV_MadameQ_WaitingForTest behaviour runs.
            DefaultStoryBehaviourParameters dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            dsbp.OnClickDialog = DialogNames.VA4_MadameGeeftMissieBewijzen2;
            Actor.State.CurrentBehaviour = "SBV_MadameQ_WaitingForTest";
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_MadameQ_WaitingForFuel_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
