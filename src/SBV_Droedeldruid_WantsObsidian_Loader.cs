/// <summary>
/// Places Delton in the cave with the SBV_Droedeldruid_WantsObsidian behaviour, highlighted until a
/// dialog starts. His click dialog assigns quest VA2_CollectTheObsidian. Once that quest is
/// assigned, the actor moves to SBV_Droedeldruid_WaitingForObsidian_Loader.
/// </summary>
public class SBV_Droedeldruid_WantsObsidian_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return true;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA2_CollectTheObsidian);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieDroedeldruidenCave;
        Actor.State.SpawnPoint = "DroedeldruidDelton";
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.VA2_DroedeldruidGeeftMissieObsidiaan;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_CollectTheObsidian);
        // Names the behaviour that restores Delton to normal size.
        Actor.State.CurrentBehaviour = "SBV_Droedeldruid_WantsObsidian";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Droedeldruid_WaitingForObsidian_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
