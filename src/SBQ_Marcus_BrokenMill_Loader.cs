/*
 * Runs the first mill stage in the village. A highlighted click dialog assigns QA1_HelpMarcus,
 * with the dialog evaluation set to ForceLoader. IsReadyForNextBehaviour allows the move to the
 * waiting-for-rope loader as soon as that quest is assigned.
 */
using Lornevel;
using UnityEngine;
using Lornevel.Story;

public class SBQ_Marcus_BrokenMill_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.QA1_HelpMarcus);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "MarcusSpawn";

        var main = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        main.HighlightOnStart = true;
        main.OnClickDialog = DialogNames.QA1_MarcusGeeftMissieMolen;
        main.DisableHighlightOnDialog = true;
        main.ActionsOnDialog.AddQuestToAssign(QuestId.QA1_HelpMarcus);
        main.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Marcus_WaitingForRope_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
