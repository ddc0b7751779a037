/*
 * Loader for the character in the Educa scene. During act 4, while the help-Kwoet quest is active
 * and the backpack lacks the kiss item, it sets up a highlighted click dialog. That dialog drops
 * the highlight, gives the kiss item and forces a loader check. Outside those conditions the
 * behaviour name is emptied. The loader hands over to the dining-room dancing loader once the
 * racket quest is completed.
 */
using Lornevel.Story;

public class SBQ_Oculientje_GiveKiss_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Holding the kiss item makes this false, so after the item is given a later evaluation no
    /// longer offers the dialog.
    /// </summary>
    protected override bool ActiveInStory =>
        GameController.Story.CurrentAct == 4
        && GameController.Story.QuestMan.IsActive(QuestId.QA4_HelpKwoet)
        && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.KissOculientje);

    public override bool IsReadyForNextBehaviour
    {
        get => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket);
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EducaSceneName;
        Actor.State.SpawnPoint = "EducaOculientjeSpawn";

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        var paras = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        paras.HighlightOnStart = true;
        paras.DisableHighlightOnDialog = true;
        // The loader is evaluated again as soon as the dialog ends.
        paras.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        paras.OnClickDialog = DialogNames.QA4_OculientjeKusjes;
        paras.ActionsOnDialog.AddItemToGive(ActorId.KissOculientje);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PartyPerson_DancingInDiningRoom_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
