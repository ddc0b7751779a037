/*
 * Loader for Bendert while he waits for flour. Before quest QA1_SolveHunger is assigned, he
 * accepts flour. Using flour plays a dialog, removes the flour bags, gives the villager list and
 * assigns the quest without forcing a loader. After assignment, clicking him only plays the
 * bread-delivery dialog. Once the quest is completed, he hands over to the bread-delivery-done
 * loader.
 */
using Lornevel.Story;

public class SBQ_Bendert_WaitingForFlour_Loader : StoryBehaviourLoader
{
    private static readonly QuestId MyQuest = QuestId.QA1_SolveHunger;

    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsAssigned(MyQuest);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(MyQuest);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        // Example: while the quest is active he uses the panic spawn; before assignment and after
        // completion he uses the normal spawn.
        Actor.State.SpawnPoint = GameController.Story.QuestMan.IsActive(MyQuest)
            ? "BendertPanicSpawn"
            : "BendertSpawn";

        DefaultStoryBehaviourParameters options = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        if (!ActiveInStory)
        {
            options.OnClickDialog = DialogNames.QA1_BendertBroodRondbrengenFB;
            return;
        }
        options.HighlightOnStart = false;
        options.OnClickDialog = DialogNames.QA1_BendertGeenMeel;
        options.UseIconItem = ActorId.Flour;
        options.OnItemDialog = DialogNames.QA1_BendertGeeftMissieBrood;
        // One removal per bag, with the count taken from the Marcus loader so both use the same
        // number.
        for (int i = 0; i < SBQ_Marcus_WaitingForFlourBags_Loader.NbFlour; i++)
        {
            options.ActionsOnItem.AddItemToRemove(ActorId.Flour);
        }
        options.ActionsOnItem.AddItemToGive(ActorId.ListVillagers);
        options.ActionsOnItem.AddQuestToAssign(MyQuest);
        options.ForceLoaderOnItem = false;

        Actor.State.CurrentBehaviour = typeof(SBQ_Bendert_WaitingForFlour).ToString();
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = typeof(SBQ_Bendert_BreadDeliveryDone_Loader).ToString();
        StateSaveRequest.SaveState(Actor.State);
    }
}
