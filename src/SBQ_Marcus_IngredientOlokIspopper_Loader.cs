/*
 * While QA3_HelpWitch is assigned and QA3_MarcusOorsmeer has not finished, the actor at
 * MarcusSpawn offers a highlighted dialog. That dialog gives Cerumen and ticks it on the
 * RecipeOlokIspopper checklist. Finishing that dialog, not holding the item, is what ends the
 * active state. Completing QA1_FixRacket stores the dancing loader.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_Marcus_IngredientOlokIspopper_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory =>
        GameController.Story.QuestMan.IsAssigned(QuestId.QA3_HelpWitch)
        && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_MarcusOorsmeer);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "MarcusSpawn";
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            // OnelinerGroup becomes 1 only after QA1_ResolvePinkFog is completed; otherwise the
            // saved value is left as it is.
            if (GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog))
            {
                Actor.State.OnelinerGroup = 1;
            }
            return;
        }
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.HighlightOnStart = true;
        parms.DisableHighlightOnDialog = true;
        parms.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parms.OnClickDialog = DialogNames.QA3_MarcusOorsmeer;
        parms.ActionsOnDialog.AddItemToGive(ActorId.Cerumen);
        parms.ActionsOnDialog.SetChecklistItems(ActorId.RecipeOlokIspopper, ActorId.Cerumen);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PartyPerson_DancingInDiningRoom_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
