/*
 * Watches bookshelf reads while the Delton quest is assigned. When the book for the next unfound
 * spell is read, the player speaks a hint line. The spells go in order: the second book counts
 * only once the first spell's condition is completed.
 */
using UnityEngine;
using System.Collections;
using Lornevel.Story;
using Lornevel;

public class HelpDeltonMonitor : QuestMonitor
{
    static readonly QuestId AssociatedQuest = QuestId.VA2_HelpDelton;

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
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_LureSchipHamster);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.DroedelDruid };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.DroedelDruid, ActorId.Morag };
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<BookshelfBook>(Messages.BookRead, OnBookRead);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<BookshelfBook>(Messages.BookRead, OnBookRead);
    }

    void OnBookRead(BookshelfBook book)
    {
        QuestManager questMan = GameController.Story.QuestMan;

        if (!questMan.IsAssigned(AssociatedQuest))
        {
            return;
        }

        Quest helpDelton = questMan.GetQuest(AssociatedQuest);

        // Only the first incomplete spell is checked. Reading the grimoire before SpellOne is done
        // triggers nothing, and once both conditions are done no line is spoken.
        if (!helpDelton.HasCompletedCondition(QuestConditions.VA2_HelpDelton.SpellOne))
        {
            if(book.BookActor.Id == InstanceIds.BookShrink)
            {
                StartCoroutine(PlayerOneliner("FoundDeltonSpell1"));
            }
        }
        else if (!helpDelton.HasCompletedCondition(QuestConditions.VA2_HelpDelton.SpellTwo))
        {
            if (book.BookActor.Id == InstanceIds.BookGrimoire)
            {
                StartCoroutine(PlayerOneliner("FoundDeltonSpell2"));
            }
        } 
    }

    private IEnumerator PlayerOneliner(string onelinerKey)
    {
        // Waits one frame at a time until the GUI closes, so the line is not spoken over an open
        // interface. The coroutine runs on this component and stops with it.
        while (UIController.Instance.GUIIsShowing)
        {
            yield return null;
        }

        PlayerOneliners.SpeakOneliner(onelinerKey, 1f, true);
    }
}
