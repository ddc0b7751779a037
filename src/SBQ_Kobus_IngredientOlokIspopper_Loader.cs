/*
 * Runs an actor in the village who, while QA3_HelpWitch is assigned and HairKobus has not been
 * delivered, offers a highlighted dialog. That dialog gives HairKobus, ticks it on the
 * RecipeOlokIspopper checklist and forces a loader check. In any other state the actor stands at
 * kobusSpawn with no behaviour. Once QA1_FixRacket is completed, the dancing loader's name is
 * stored and the state saved.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;
using UnityEngine;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_Kobus_IngredientOlokIspopper_Loader 
    : StoryBehaviourLoader
{
    /// <summary>
    /// Both checks are needed. Holding HairKobus in the backpack turns the dialog off, and so does
    /// its quest condition being complete.
    /// </summary>
    protected override bool ActiveInStory
        => GameController.Story.QuestMan.IsAssigned(QuestId.QA3_HelpWitch)
           && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.HairKobus)
           && !GameController.Story.QuestMan.GetQuest(QuestId.QA3_HelpWitch)
               .HasCompletedCondition(QuestConditions.QA3_HelpWitch.HairKobus);

    public override bool IsReadyForNextBehaviour 
        => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "kobusSpawn";
        // The inactive path still sets the scene and spawn, so the actor stays placed without a
        // behaviour.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.HighlightOnStart = true;
        parms.DisableHighlightOnDialog = true;
        parms.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parms.OnClickDialog = DialogNames.QA3_KobusHaarpluk;
        parms.ActionsOnDialog.AddItemToGive(ActorId.HairKobus);
        parms.ActionsOnDialog.SetChecklistItems(ActorId.RecipeOlokIspopper, ActorId.HairKobus);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PartyPerson_DancingInDiningRoom_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
