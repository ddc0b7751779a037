/*
 * Monitors choosing a colour: Monocle offers it once the pincode quest is assigned, and its target
 * is the pin code generator. Completion is read from the quest manager rather than tracked here.
 * When this quest completes, the handler unsubscribes itself and makes Monocle's loader
 * re-evaluate.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
 
 
public class ChooseColorMonitor : QuestMonitor
{
    public static readonly QuestId AssociatedQuest = QuestId.VA3_ChooseColor;
 
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }
    
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_GetOwnPincode);
        }
    }
 
    public override ActorId[] Givers
    {
        get
        {
            return new[] { ActorId.Monocle };
        }
    }
 
    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.PinCodeGenerator };
        }
    }
 
    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
 
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
 
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // The message carries the id as an int, so the enum is cast before comparing. Completions
        // of any other quest are ignored.
        if (args.quest.Id != (int)AssociatedQuest)
            return;
 
        // Unsubscribes at once, so completions that arrive after this one no longer run the
        // handler.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        GameController.Story.ActorMan.FindActorByObjectId(ActorId.Monocle).ForceLoaderCheck();
    }
}
