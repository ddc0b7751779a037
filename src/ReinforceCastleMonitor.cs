/*
 * Describes the castle reinforcing quest and, when that quest is assigned, puts the giant balloons
 * up for sale in Esmeralda's shop. It listens only for assignment, so nothing here takes the
 * balloons off sale again.
 */
using Lornevel;
using Lornevel.Story;

public class ReinforceCastleMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_ReinforceCastle);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            // Offerable past act 3, or earlier once the gatekeeper loader reports act 3 ready to
            // end.
            return GameController.Story.CurrentAct > 3 || SBV_Aballon_Gatekeeper_Loader.IsReadyToEndVernieAct3;
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Aballon };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Aballon };
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(OnQuestAssigned));
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(OnQuestAssigned));
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // The assignment listener hears every quest, so only the monitored quest's id triggers the
        // sale.
        if (args.quest.Id == this.MonitoredQuest.Id)
        {
            Actor balloons = GameController.Story.ActorMan.FindActorByObjectId(ActorId.GiantBalloons);
            GameController.Story.ShopMan.GetShop(ShopId.Esmeralda).SetForSale(balloons);
            return;
        }
    }
}
