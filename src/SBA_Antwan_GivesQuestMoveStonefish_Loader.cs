/*
 * Puts Antwan in the cave with a click dialog that hands out the stonefish and trinkets quests. It
 * highlights only until the stonefish quest is assigned, then moves on to the moved-stonefish
 * loader once that quest is completed.
 */
using Lornevel.Story;

public class SBA_Antwan_GivesQuestMoveStonefish_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !QuestMan.IsAssigned(QuestId.AA1_MoveStonefish);

    protected override string NextStoryStateLoader => "SBA_Antwan_MovedStonefish_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA1_MoveStonefish);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "AntwanCaveIdlewaterSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA1_AntwanGivesQuestMoveStonefish;

        // Once the stonefish quest is assigned, the click dialog stays but highlighting and the
        // quest grants are left out, so clicking again assigns nothing.
        if (!ActiveInStory)
        {
            return;
        }

        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

        // Assigning AA1_MoveStonefish here turns ActiveInStory false the next time this loader
        // sets up the actor.
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_MoveStonefish);
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_CollectTrinketsPolpo);
    }
}
