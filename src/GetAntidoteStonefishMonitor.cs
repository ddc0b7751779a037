/*
 * Tracks the stonefish antidote quest and, once that quest is completed, puts oven mitts up for
 * sale in the Omnimaat shop unless they are already there or already in the backpack. The quest
 * counts as completed only when the antidote quest is completed and the mitts are in the shop. The
 * shop check runs when the monitor starts and again on every quest-completed message, whichever
 * quest it is about.
 */
using Lornevel;
using Lornevel.Story;

public class GetAntidoteStonefishMonitor : QuestMonitor
{
    public GetAntidoteStonefishMonitor()
    {
    }

    public override bool IsCompleted
    {
        get
        {
            return (QuestMan.IsCompleted(QuestId.AA1_GetAntidoteStonefish) && AreOvenMittsInShop());
        }
    }
    public override ActorId[] Targets
    {
        get
        {
            // The target is the bowl until the antidote is in the backpack, then the antidote
            // itself.
            bool hasAntidote = GameController.Story.BackPack.ContainsActorByObjectId(ActorId.AntidoteStonefish);
            return new ActorId[]
            {
                !hasAntidote ? ActorId.Bowl : ActorId.AntidoteStonefish
            };
        }
    }

    // Composition
    public override void StartMonitor()
    {
        base.StartMonitor();
        AddOvenMittsToShopIfNeeded();
    }

    private void Awake()
    {
        // Registered in Awake and removed in OnDestroy, so the listener lasts as long as the
        // component.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        AddOvenMittsToShopIfNeeded();
    }

    private void AddOvenMittsToShopIfNeeded()
    {
        // All three checks are needed: without the backpack check, mitts the player already
        // carries would be listed for sale a second time.
        if (QuestMan.IsCompleted(QuestId.AA1_GetAntidoteStonefish) && 
            !AreOvenMittsInShop() &&
            !DoesPlayerHaveOvenMitts())
        {
            Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.OvenMitts);
            Shop omnimaat = GetOmnimaat();
            omnimaat.SetForSale(actor);
        }
    }

    private Shop GetOmnimaat()
    {
        return GameController.Story.ShopMan.GetShop(ShopId.Omnimaat);
    }

    private bool AreOvenMittsInShop()
    {
        return GetOmnimaat().ContainsActorByObjectId(ActorId.OvenMitts);
    }

    private bool DoesPlayerHaveOvenMitts()
    {
        BackPack backPack = GameController.Story.BackPack;
        return backPack.ContainsActorByObjectId(ActorId.OvenMitts);
    }
}
