/*
 * Handles the actor's broken stage in the corridor. The behaviour starts the actor panicked, with
 * its charge module turned off. The loader sets up a highlighted click dialog that gives the gummi
 * gel list and assigns QA1_FixMonocle, and sets the dialog evaluation to ForceLoader. Assigning
 * that quest makes IsReadyForNextBehaviour true, and the actor then moves to the waiting-for-fix
 * loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Monocle_Broken : DefaultStoryBehaviour
{
    protected override void DoInit()
    {
        base.DoInit();
        // The fix stage sets Paniced back to false only after the correct arm is given.
        GetComponent<UnityEngine.Animator>().SetBool("Paniced", true);
        GetComponent<MonocleChargeElectronicsModule>().enabled = false;
    }
}

public class SBQ_Monocle_Broken_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.QA1_FixMonocle);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "MonocleActorSpawn";

        var main = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        main.HighlightOnStart = true;
        main.DisableHighlightOnDialog = true;
        main.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        main.OnClickDialog = DialogNames.QA1_MonocleGeeftMissieHulp;
        main.ActionsOnDialog.AddItemToGive(ActorId.ListGummiGel, false);
        main.ActionsOnDialog.AddQuestToAssign(QuestId.QA1_FixMonocle);
        Actor.State.CurrentBehaviour = "SBQ_Monocle_Broken";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Monocle_WaitingForFix_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
