/*
 * Magdel hands out the vegetable bath recipe: while the quest is active her click dialog gives the
 * recipe, and having the recipe in the backpack is the readiness condition, so the dialog moves
 * her on. The next loader is named by the class SBQ_Magdel_GaveVegetableBathRecipe, without a
 * _Loader suffix.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_Magdel_VegetableBathRecipe_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsActive(QuestId.QA4_MakeVegetableBath); } }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.RecipeVegetableBath); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieLand;
        Actor.State.SpawnPoint = "MagdelSpawn";

        if(!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters p = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // Example: loading with the recipe already in the backpack turns the highlight off, since
        // there is nothing left to hand out.
        p.HighlightOnStart = !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.RecipeVegetableBath);
        p.DisableHighlightOnDialog = true;
        p.OnClickDialog = DialogNames.QA4_MagdelGroentebadje;
        p.ActionsOnDialog.AddItemToGive(ActorId.RecipeVegetableBath);
        p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Magdel_GaveVegetableBathRecipe";
        StateSaveRequest.SaveState(Actor.State);
    }
}
