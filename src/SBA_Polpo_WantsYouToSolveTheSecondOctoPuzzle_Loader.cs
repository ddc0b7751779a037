/*
 * Story loader that puts the actor in the abyss and, until the spybond key quest is completed,
 * offers the second octopuzzle quest. It hands the actor the puzzle behaviour that runs the
 * minigame. It is ready for the trinket loader once the Ondine curse quest is assigned.
 */
using Lornevel.Story;
using UnityEngine;

public class SBA_Polpo_WantsYouToSolveTheSecondOctoPuzzle_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Polpo_WantsATrinket_Loader";
    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA2_FindKeySpybond);

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA2_LiftCurseOndine);

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;

        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA2_PolpoGivesQuestOctoPuzzleTwo;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            parameters.HighlightOnStart = true;
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_SolveOctopuzzleTwo);
            // That behaviour completes AA2_FindKeySpybond on a win, which turns ActiveInStory
            // false for later loads.
            Actor.State.CurrentBehaviour = "SBA_Polpo_WantsYouToSolveTheSecondOctoPuzzle";
        }
        else
        {
            // After the key quest is done, the actor keeps its spawn and scene but has no
            // behaviour and no click dialog.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
