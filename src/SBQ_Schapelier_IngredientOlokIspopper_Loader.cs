/*
 * While QA3_HelpWitch is assigned and QA3_SchapelierKwijl has not finished, the actor at
 * SchapelierSpawn in the edge scene offers a highlighted dialog. That dialog gives Drool, ticks it
 * on the RecipeOlokIspopper checklist and forces a loader check. After the dialog, the actor stays
 * at the spawn with no behaviour. IsReadyForNextBehaviour is always false.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_Schapelier_IngredientOlokIspopper_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory =>
        GameController.Story.QuestMan.IsAssigned(QuestId.QA3_HelpWitch)
        && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_SchapelierKwijl);

    public override bool IsReadyForNextBehaviour => false;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "SchapelierSpawn";
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.HighlightOnStart = true;
        parms.DisableHighlightOnDialog = true;
        parms.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parms.OnClickDialog = DialogNames.QA3_SchapelierKwijl;
        parms.ActionsOnDialog.AddItemToGive(ActorId.Drool);
        parms.ActionsOnDialog.SetChecklistItems(ActorId.RecipeOlokIspopper, ActorId.Drool);
    }

    public override void SetNextStoryState()
    {
    }
}
