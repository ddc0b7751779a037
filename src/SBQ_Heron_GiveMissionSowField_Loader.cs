/*
 * Always active. A click on the highlighted Heron plays QA2_HeronZaaiEnOogst, which assigns
 * QA2_SowHarvestCrops. Once that quest is assigned, the loader switches to
 * SBQ_Heron_WaitingTillSeedingFinished_Loader and saves the actor state.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Heron_GiveMissionSowField_Loader : StoryBehaviourLoader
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
            // The dialog's own quest assignment satisfies this, so one conversation advances the
            // loader.
            return GameController.Story.QuestMan.IsAssigned(QuestId.QA2_SowHarvestCrops);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "HeronSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.QA2_HeronZaaiEnOogst;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA2_SowHarvestCrops);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Heron_WaitingTillSeedingFinished_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
