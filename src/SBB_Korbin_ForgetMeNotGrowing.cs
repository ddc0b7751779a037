/*
 * Drives Korbin's remember-dream quest, which is fed with forget-me-not items. Korbin stays
 * highlighted until his dialog is finished, and finishing it assigns the quest and adds a backpack
 * target for forget-me-nots. Handing items in removes as many of them as the quest still has open
 * conditions and completes that many conditions. When quest 60 updates, the target is re-created
 * and a feedback dialog plays. When it completes, a closing dialog plays and the loader is
 * rechecked.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;
using System.Linq;
 
public class SBB_Korbin_ForgetMeNotGrowing : StoryBehaviour
{
    BackpackItemTarget target;

    protected override void DoInit()
    {
        if (GameController.Story.DialogMan.IsDialogFinished(Actor.CurrentDialog))
        {
            CreateTarget();
        }
        else
        {
            Actor.Highlighted = true;
        }
    }

    private void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdate);
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.QuestMan.AssignQuest(QuestId.BA1_KorbinRemeberDream, args.ssr);
        Actor.Highlighted = false;
        // The target may already exist if DoInit found the dialog finished, so this avoids adding
        // a second component.
        if (target == null)
        {
            CreateTarget();
        }
    }

    private void CreateTarget()
    {
        target = this.gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.ForgetMeNot);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // The target is destroyed before counting, and OnQuestUpdate re-creates it when the quest
        // reports progress.
        Destroy(target);

        BackPack backPack = GameController.Story.BackPack;
        Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.BA1_KorbinRemeberDream);
        // Example: with 5 forget-me-nots in the backpack and 3 open conditions, Take keeps 3
        // actors; with 2 items it keeps 2, never more than are open.
        Actor[] toRemove = backPack.GetActorsWithObjectId(ActorId.ForgetMeNot).Take(quest.NbUncompletedConditions).ToArray();
        
        foreach (Actor actor in toRemove)
        {
            backPack.Remove(actor.Id, ipp.ssr);
        }
        // The number actually removed is passed on, not the number of open conditions.
        quest.CompleteNextCondition(toRemove.Length, ipp.ssr);
    }

    private void OnQuestUpdate(QuestMessageArgs args)
    {
        if (args.quest.Id == 60)
        {
            CreateTarget();
            GameController.Story.DialogMan.StartDialog(DialogNames.BA3_KorbinFeedbackNooitjes);
        }
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        // Refresh Loader state as soon as quest is complete so that correct oneliners are chosen
        if (args.quest.Id == 60)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.BA3_KorbinUseIconVMN);
            Actor.ForceLoaderCheck();
        }
    }
}
