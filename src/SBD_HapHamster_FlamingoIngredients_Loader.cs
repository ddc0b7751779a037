/*
 * Picks the hamster's refectory placement. The talk spawn with the flamingo-ingredients behaviour
 * is used only when the backpack holds all five recipe objects and the bake-pies quest is active;
 * otherwise the hamster goes to the cooking spawn with no behaviour. Once both the bake-pies and
 * repay quests are completed, the next state clears loader, dialog and behaviour fields and saves
 * them.
 */
using Lornevel.Story;
using System.Linq;

public class SBD_HapHamster_FlamingoIngredients_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Object ids of the recipes; all of them must be in the backpack.
    /// </summary>
    private static readonly int[] recipes = { 266, 267, 268, 269, 270 };

    private bool PickedUpRecipes
    {
        // All returns false as soon as one id is missing, so four of five recipes still counts as
        // not picked up.
        get { return recipes.All(i => GameController.Story.BackPack.ContainsActorByObjectId(i)); }
    }

    protected override bool ActiveInStory
    {
        get { return PickedUpRecipes && GameController.Story.QuestMan.IsActive(QuestId.DA3_BakePartyPies); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA3_BakePartyPies) && GameController.Story.QuestMan.IsCompleted(QuestId.DA1_RepayHap); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "HapHamsterTalkSpawn";
            Actor.State.CurrentBehaviour = "SBD_HapHamster_FlamingoIngredients";
        }
        else
        {
            Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }

        // The state is saved in both branches, so the cooking-spawn fallback is also persisted.
        StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = string.Empty;
        Actor.State.CurrentDialog = string.Empty;
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.CurrentBehaviourState = string.Empty;
        StateSaveRequest.SaveState(Actor.State);
    }
}
