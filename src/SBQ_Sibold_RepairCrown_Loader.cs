/*
 * While QA3_FixCrown is assigned, places the actor at SiboldSpawn in the village with a
 * highlighted QA3_SiboldGeeftMissieKoningslijm dialog that forces a loader check when it ends.
 * Readiness is that same dialog being finished, so finishing it is what lets the glue-use loader
 * be stored and saved.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_Sibold_RepairCrown_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory 
        => GameController.Story.QuestMan.IsAssigned(QuestId.QA3_FixCrown);

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_SiboldGeeftMissieKoningslijm);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "SiboldSpawn";
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.OnClickDialog = DialogNames.QA3_SiboldGeeftMissieKoningslijm;
        parms.HighlightOnStart = true;
        parms.DisableHighlightOnDialog = true;
        parms.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Sibold_UseIconKoningslijm_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
