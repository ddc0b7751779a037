using Lornevel.Story;

/// <summary>
/// Implements Korbin's place in the scripts 
/// In the rest of the scripts he's in the entrance of Boomenie
/// </summary>
public class SBB_Korbin_ForgetMeNot_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Active only in act 1, yet the stage is left only after act 2, so during act 2 the stage
    /// remains without being active.
    /// </summary>
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.CurrentAct == 1;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 2;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.CurrentDialog = DialogNames.BA1_KorbinGeeftMissie;
        Actor.State.SpawnPoint = "KorbinSpawn";
        Actor.State.CurrentBehaviour = "SBB_Korbin_ForgetMeNot";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Korbin_ForgetMeNotGrowing_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
