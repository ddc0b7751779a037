/*
 * Runs Tomte's mushroom-picking mission. He stays highlighted until the mission dialog is
 * finished, and in the entrance scene he is rescaled to a fixed size. A click does nothing once
 * the mushroom quest is completed; otherwise it starts the dialog, and the dialog's end clears the
 * highlight and assigns the quest. When quest 69 completes, the current dialog is cleared and
 * oneliners are enabled.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
 
public class SBB_Tomte_PlukPluimMission : StoryBehaviour
{
    /// <summary>
    /// This uniform scale is applied to all three axes; 0.1 gives one tenth of unit size.
    /// </summary>
    private float TomteScaleNormalWorld = 0.1f;

    protected override void DoInit()
    {
        DialogManager dialogMan = GameController.Story.DialogMan;
        if (!dialogMan.IsDialogFinished(DialogNames.BA2_TomteGeeftMissiePP))
        {
            Actor.Highlighted = true;
        }
        // Fix scaling of the Tomte in the entrance scene.
        if (GameController.Instance.CurrentScene == GlobalNames.BoomenieEntranceSceneName)
        {
            transform.localScale = new Vector3(TomteScaleNormalWorld, TomteScaleNormalWorld, TomteScaleNormalWorld);
        }
    }
 
    protected override void OnClickInRange()
    {
        // Returning early keeps a finished mission from reassigning the quest through a replayed
        // dialog.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA2_PickMagentaMushroom))
        {
            return;
        }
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
        GameController.Story.QuestMan.AssignQuest(QuestId.BA2_PickMagentaMushroom, args.ssr);        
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
        // Clear the dialog as soon as quest is complete so that oneliners are shown.
        if (args.quest.Id == 69)
        {
            Actor.State.CurrentDialog = string.Empty;
            actorOneliners.enabled = true;
        }
    }
}
