/*
 * Places Alfons at the panic spawn in the lava village. The mission dialog is set up only after
 * VA5_TurnOnVulcano is assigned. Clicking then plays a highlighted dialog that assigns VA5_FixLeak
 * and gives the ListFixDamItems checklist. The loader is ready once VA5_FixLeak is assigned, and
 * the bucket loader is written into the actor state and saved as the next state.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Alfons_GiveMissionFixLeak_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_TurnOnVulcano); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_FixLeak); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "AlfonsPanicSpawn";
        // Before the volcano quest is assigned, behaviour and dialog are cleared and no behaviour
        // parameters are applied.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA5_AlfonsGeeftMissieLek;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA5_FixLeak);
        // The checklist given here is the one each later leak step ticks an item on.
        parameters.ActionsOnDialog.AddItemToGive(ActorId.ListFixDamItems);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Alfons_UseIconBucket_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
