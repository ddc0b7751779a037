/*
 * Puts Alfie at the omnimaat spawn in the swamp with a highlighted click dialog that assigns
 * VA5_FixOmnimaat. ActiveInStory is always true, and the loader is ready as soon as that quest is
 * assigned. The dialog's evaluation method is ForceLoader, and the highlight is turned off once
 * the dialog plays.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Alfie_GiveMissionFixOmnimaat_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_FixOmnimaat); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnPointAlfieAtOmnimaat";
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA5_AlfieGeeftMissieOmnimaat;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA5_FixOmnimaat);
    }

    public override void SetNextStoryState()
    {
        // The transition is overridden: the tool-case loader name is written into the actor state
        // directly, and only this actor's state is saved.
        Actor.State.Loader = "SBV_Alfie_UseIconToolCase_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
