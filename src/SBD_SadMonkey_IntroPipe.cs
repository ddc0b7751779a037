/*
 * Monkey's first behaviour in DierieAct5ApenSalonSceneName: it stays highlighted until
 * DA5_PinguinGeeftMissie ends, and plays that dialog on click unless quest DA5_FinishWaterSlide is
 * complete. It enables oneliners once quest DA5_FindPIN completes, the same quest that readies its
 * loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBD_SadMonkey_IntroPipe : StoryBehaviour
{
    #region Unity methods

    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    protected override void DoInit()
    {
        // The Monkey component is optional here; without it the mood call is skipped.
        if (GetComponent<Monkey>() != null)
        {
            GetComponent<Monkey>().SetHappy();
        }

        if (!GameController.Story.DialogMan.IsDialogFinished(Actor.State.CurrentDialog))
        {
            Actor.Highlighted = true;
        }
    }

    protected override void OnClickInRange()
    {
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FinishWaterSlide))
        {
            GameController.Story.DialogMan.StartDialog(Actor.State.CurrentDialog);
        }
    }

    #endregion Unity methods

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA5_PinguinGeeftMissie)
        {
            Actor.Highlighted = false;
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Quest ids are compared as ints, so the enum value must equal the id stored on the quest.
        if (args.quest.Id == (int)QuestId.DA5_FindPIN)
        {
            actorOneliners.enabled = true;
        }
    }
}
