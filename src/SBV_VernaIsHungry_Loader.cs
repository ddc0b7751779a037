/*
 * Places Verna at VernaSpawn in the lava village. Once quest VA2_CureMadameQ is completed, Verna
 * is highlighted, and the click dialog VA2_VernaGeeftMissieZonnebloemen assigns quest
 * VA2_FeedVerna. That assignment makes the loader ready, and SetNextStoryState records
 * SBV_Verna_WaitingForSunFlower_Loader and saves.
 */
using Lornevel.Story;

public class SBV_VernaIsHungry_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => GameController.Story.QuestMan.IsCompleted(QuestId.VA2_CureMadameQ);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.VA2_FeedVerna);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "VernaSpawn";

        // Before VA2_CureMadameQ is completed, Verna stands at the spawn point with an empty
        // behaviour name and no click dialog.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.HighlightOnStart = true;
        behaviourParams.DisableHighlightOnDialog = true;
        behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        behaviourParams.OnClickDialog = DialogNames.VA2_VernaGeeftMissieZonnebloemen;
        behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.VA2_FeedVerna);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = $"{nameof(SBV_Verna_WaitingForSunFlower_Loader)}";
        StateSaveRequest.SaveState(Actor.State);
    }
}
