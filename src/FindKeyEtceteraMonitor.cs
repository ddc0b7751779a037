/*
 * Given by MadameQ, this quest unlocks items one at a time. On assignment the first puzzle piece
 * becomes collectible, each collected piece unlocks the next, and the third unlocks the key.
 * Collecting the key completes the quest's found-key condition. Listeners are attached in Awake
 * and removed in OnDestroy.
 */
using Lornevel;
using Lornevel.Story;

public class FindKeyEtceteraMonitor : QuestMonitor
{
    public override ActorId[] Givers => new[] {ActorId.MadameQ};
    
    
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }



    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }


    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Assignment messages for every quest arrive here, so other quests are filtered out.
        if (args.quest.Id != (int) QuestId.PA1_FindKeyEtcetera)
            return;

        MakeItemCollectible(InstanceIds.PuzzlePieceOne, args.ssr);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        // Each branch chains to the next item; collecting any other actor does nothing.
        if (args.actor.ActorId == ActorId.PuzzlePieceOne)
            MakeItemCollectible(InstanceIds.PuzzlePieceTwo, args.ssr);
        else if (args.actor.ActorId == ActorId.PuzzlePieceTwo)
            MakeItemCollectible(InstanceIds.PuzzlePieceThree, args.ssr);
        else if (args.actor.ActorId == ActorId.PuzzlePieceThree)
            MakeItemCollectible(InstanceIds.KeyEtcetera, args.ssr);
        else if (args.actor.ActorId == ActorId.KeyEtcetera)
            GameController.Story.QuestMan.CompleteCondition(QuestId.PA1_FindKeyEtcetera, QuestConditions.PA1_FindKeyEtcetera.FoundKey, args.ssr);
    }

    /// <summary>
    /// Looks the actor up by its state instance id and sets its behaviour to the collectible one.
    /// Its state is added to the caller's save request so it is saved together with the triggering
    /// change.
    /// </summary>
    private void MakeItemCollectible(string item, StateSaveRequest ssr)
    {
        Actor a = GameController.Story.ActorMan.GetActorByStateId(item);
        a.State.CurrentBehaviour = "CollectibleItem";
        ssr.Add(a.State);
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted =>
        new[] {ActorId.FirstClueEtceteraKey, ActorId.PuzzlePieceOne, ActorId.PuzzlePieceTwo, ActorId.PuzzlePieceThree};
}
