/*
 * Sets up and runs an actor's pie stage. The loader places the actor at a talk spawn in the
 * refectorium scene, sets its click and item dialogs, and adds item-use actions that complete the
 * GavePie condition and assign QA1_CocktailForKettle. After the item is used, the behaviour
 * removes it from the backpack. Once QA1_MakePieHap is completed, SetNextStoryState points the
 * actor at the cocktail loader and saves its state.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_HapHamster_WantsPie : DefaultStoryBehaviour
{
    /// <summary>
    /// Removes the picked item by its instance Id, not by its type, and passes the same save
    /// request, so the removal is saved together with the rest of the item actions.
    /// </summary>
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        // Remove pie.
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ssr);
    }
}

public class SBQ_HapHamster_WantsPie_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_MakePieHap);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterTalkSpawn";
        var main = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        main.UseIconItem = ActorId.Pie;
        main.OnClickDialog = DialogNames.QA1_HapHamsterGeeftMissieTaart;
        main.OnItemDialog = DialogNames.QA1_HapHamsterGeeftMissieCocktail;

        // Assign next quest.
        main.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_MakePieHap, QuestConditions.QA1_MakePieHap.GavePie);
        main.ActionsOnItem.AddQuestToAssign(QuestId.QA1_CocktailForKettle);

        // This string names the behaviour class in this file, so it selects
        // SBQ_HapHamster_WantsPie for this stage.
        Actor.State.CurrentBehaviour = "SBQ_HapHamster_WantsPie";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_HapHamster_WantsCocktail_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
