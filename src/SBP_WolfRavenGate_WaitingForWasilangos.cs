/*
 * Gate behaviour that receives wasilango items for PA2_OpenGateMetsaShrine. At init and after each
 * pick, it passes the quest's completed-condition count to WolfRavenGateBehaviour. It calls
 * ForceInitialize once the quest is complete.
 */
using Lornevel.Story;

public class SBP_WolfRavenGate_WaitingForWasilangos : QuestItemsReceiver
{
    protected override void DoInit()
    {
        base.DoInit();

        UpdateWasilangos();
    }

    protected override void AfterItemsPicked(QuestItemsReceiverPickedArgs args)
    {
        UpdateWasilangos();
    }

    protected override void AfterQuestCompletedActions(StateSaveRequest ssr)
    {
        Actor.ForceInitialize();
    }

    private void UpdateWasilangos()
    {
        Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.PA2_OpenGateMetsaShrine);
        int nbCompleted = quest.NbCompletedConditions;
        this.GetComponent<WolfRavenGateBehaviour>().SetWasilangosActive(nbCompleted);
    }
}
