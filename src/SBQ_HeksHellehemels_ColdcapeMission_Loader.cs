/*
 * Witch loader for while the cold cape quest is assigned: it places her at her idle spawn and,
 * when active, highlights her and plays the cape dialog on click, dropping the highlight once the
 * dialog runs. It is ready once that dialog has finished, after which
 * SBQ_HeksHellehemels_WaitingForColdcape_Loader takes over.
 */
using Lornevel.Story;

public class SBQ_HeksHellehemels_ColdcapeMission_Loader : StoryBehaviourLoader
{
    private static readonly string CapeDialog = DialogNames.QA4_HeksKoudecape;

    protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA4_MakeColdcape); } }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(CapeDialog); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsIdleSpawn";
        
        // Scene and spawn are set before this check, so the actor is still placed when inactive;
        // only her behaviour is cleared.
        if(!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters p = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.HighlightOnStart = true;
        p.DisableHighlightOnDialog = true;
        p.OnClickDialog = CapeDialog;
        p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_HeksHellehemels_WaitingForColdcape_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
