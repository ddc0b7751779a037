/*
 * Places the actor at the broken-shop spawn of the entrance scene with the mission dialog while
 * the repair-shop quest is open. Once that quest is completed, it points the actor at the
 * shop-repaired loader and saves the state.
 */
using Lornevel.Story;

public class SBB_Esmeralda_RepairShop_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            // This is the exact negation of IsReadyForNextBehaviour below, so at any moment
            // exactly one of the two holds.
            return !GameController.Story.QuestMan.IsCompleted(QuestId.BA2_RepairShopEsmeralda);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA2_RepairShopEsmeralda);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieEntranceSceneName;
        Actor.State.SpawnPoint = "BrokenShopSpawn";
        Actor.State.CurrentDialog = DialogNames.BA2_EsmeraldaGeeftMissieWinkel;

        Actor.State.CurrentBehaviour = "SBB_Esmeralda_RepairShop";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Esmeralda_ShopRepaired_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
