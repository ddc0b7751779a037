/*
 * First loader in the GoatGies chain. The actor stands highlighted at GoatGiesSpawn in
 * QuestieEdge, and clicking it plays the mission dialog, which assigns QA3_HelpGoatGies and forces
 * a loader check. Once that quest is assigned, the loader reports ready. SetNextStoryState then
 * hands over to SBQ_GoatGies_UseIconGoateeScissors_Loader and saves the actor state.
 */
using Lornevel.Story;

public class SBQ_GoatGies_GiveMission_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned( QuestId.QA3_HelpGoatGies ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "GoatGiesSpawn";

        if( !ActiveInStory )
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        var p = ApplyBehaviourParameters< DefaultStoryBehaviourParameters >();
        p.HighlightOnStart = true;
        p.DisableHighlightOnDialog = true;
        p.OnClickDialog = DialogNames.QA3_GeitGiesGeeftMissieSik;
        p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        // This assignment is exactly what IsReadyForNextBehaviour tests, so finishing the dialog
        // is what advances the loader.
        p.ActionsOnDialog.AddQuestToAssign( QuestId.QA3_HelpGoatGies );
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_GoatGies_UseIconGoateeScissors_Loader";
        StateSaveRequest.SaveState( Actor.State );
    }
}
