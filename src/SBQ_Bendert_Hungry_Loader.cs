/*
 * Loader for Bendert before the flour sacks are fetched. He stays at his village spawn,
 * highlighted until dialog QA1_BendertGeenMeel has finished. Clicking him opens that dialog and
 * then applies the ForceLoader evaluation. Once quest QA1_FetchFlourSacks is completed, he is
 * ready, and SetNextStoryState moves him to the waiting-for-flour loader and saves.
 */
using Lornevel.Story;

public class SBQ_Bendert_Hungry_Loader : StoryBehaviourLoader
{
    private static readonly string MyDialog = DialogNames.QA1_BendertGeenMeel;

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
            return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FetchFlourSacks);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "BendertSpawn";

        DefaultStoryBehaviourParameters options = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        options.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(MyDialog);
        options.DisableHighlightOnDialog = true;
        options.OnClickDialog = MyDialog;
        options.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = typeof(SBQ_Bendert_WaitingForFlour_Loader).ToString();
        StateSaveRequest.SaveState(Actor.State);
    }
}
