using Lornevel;
using Lornevel.Story;

// Token: 0x02000135 RID: 309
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

    // Token: 0x06000807 RID: 2055 RVA: 0x0002C095 File Offset: 0x0002A295
    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
    }

    // Token: 0x06000808 RID: 2056 RVA: 0x0002C0AD File Offset: 0x0002A2AD
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
    }

    // Token: 0x06000809 RID: 2057 RVA: 0x0002C0C5 File Offset: 0x0002A2C5
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)HelpGoatGiesMonitor.AssociatedQuest)
        {
            return;
        }
        // The completion of this quest grants the achievement named in this string.
        Actions.PressedButtonAction("Hairdresser");
    }

    // Token: 0x04000AC1 RID: 2753
    public static readonly QuestId AssociatedQuest = QuestId.QA3_HelpGoatGies;
}
