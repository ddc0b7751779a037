/*
 * Monitors the goat Gies quest: completion state comes from the quest manager, Gies is both giver
 * and target, and the scissors become discardable once the quest is done. StartMonitor only
 * subscribes to quest completion, and OnDestroy removes that listener.
 */
using Lornevel;
using Lornevel.Story;

public class HelpGoatGiesMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(HelpGoatGiesMonitor.AssociatedQuest);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            // Assignable only from act 3 onward.
            return GameController.Story.CurrentAct > 2;
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.GoatGies };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.GoatGies };
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            return new ActorId[] { ActorId.GoateeScissors };
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Other quests' completions are ignored; the listener stays subscribed after a match, so
        // each matching message fires the action again.
        if (args.quest.Id != (int)HelpGoatGiesMonitor.AssociatedQuest)
        {
            return;
        }
        // The completion of this quest grants the achievement named in this string.
        Actions.PressedButtonAction("Hairdresser");
    }

    /// <summary>
    /// Public here, unlike the other monitors' quest id fields.
    /// </summary>
    public static readonly QuestId AssociatedQuest = QuestId.QA3_HelpGoatGies;
}
