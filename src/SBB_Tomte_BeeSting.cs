/*
 * Handles Tomte's nurse-the-bee-sting quest. Tomte stays highlighted until the mission dialog is
 * finished; finishing it assigns the quest and adds a backpack target for apple milk. DoInit also
 * adds that target when the quest is already active. Using the item removes it, completes the
 * quest condition if it is still open, and plays the use dialog from the save request's callback.
 * Completion of quest 75 makes the actor recheck its loader.
 */
using Lornevel;
using Lornevel.Story;
 
public class SBB_Tomte_BeeSting : StoryBehaviour
{    
    BackpackItemTarget target;
 
    protected override void DoInit()
    {
        DialogManager dialogMan = GameController.Story.DialogMan;
        if (!dialogMan.IsDialogFinished(DialogNames.BA2_TomteGeeftMissie))
        {
            Actor.Highlighted = true;
        }
 
        if (GameController.Story.QuestMan.IsActive(QuestId.BA2_NurseBeeSting))
        {
            CreateTarget();
        }
    }

    private void CreateTarget()
    {
        // This guard keeps DoInit and OnDialogFinished from each adding a component when both run
        // on the same object.
        if (target != null)
        {
            return;
        }
        target = this.gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.AppleMilk);
    }
  
    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);

        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        // The check is skipped once the quest is done, so handing in again does not complete the
        // condition a second time.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.BA2_NurseBeeSting))
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.BA2_NurseBeeSting, QuestConditions.BA2_NurseBeeSting.NursedBeeSting, ipp.ssr); 
        }
        // The follow-up dialog is started from the save request's callback rather than straight
        // away.
        ipp.ssr.AddCallback((result) =>
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.BA2_TomteUseIconTubeAppelmelk);
        });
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
        Actor.Highlighted = false;
        GameController.Story.QuestMan.AssignQuest(QuestId.BA2_NurseBeeSting, args.ssr);
        CreateTarget();
    }

    private void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        // Refresh Loader state as soon as quest is complete so that correct oneliners are chosen in boomenie kolony
        if (args.quest.Id == 75)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
