/*
 * Loader that always activates the pendulum exposition behaviour in the castle. The actor is
 * highlighted only until the exposition dialog has been finished once, and a click replays that
 * dialog. The loader hands over to the dining-room dancing loader once the racket quest is
 * completed.
 */
using Lornevel.Story;

public class SBQ_Pendulum_Exposition_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour =>
        GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieCastle;
        Actor.State.SpawnPoint = "PendulumSpawn";
        var paras = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // For example, once the dialog was finished on an earlier visit, the actor loads without a
        // highlight.
        paras.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA4_RidderPendulumPlanetapie);
        paras.OnClickDialog = DialogNames.QA4_RidderPendulumPlanetapie;
        paras.DisableHighlightOnDialog = true;
        Actor.State.CurrentBehaviour = nameof(SBQ_Pendulum_Exposition);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PartyPerson_DancingInDiningRoom_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
