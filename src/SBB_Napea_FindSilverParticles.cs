using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// This SBB scripts asks GameController to start a dialog when clicked upon
/// In this case it's Napea's dialog about finding the silver particles
/// </summary>
public class SBB_Napea_FindSilverParticles : StoryBehaviour
{

    protected override void DoInit()
    {
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_NapeaGeeftMissieZilversnippers);
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    /// <summary>
    /// Unsubscribes only on its own dialog; other dialogs ending leave the listener in place.
    /// </summary>
    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == Actor.CurrentDialog)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            Actor.Highlighted = false;
        }
    }

	private void OnEnable()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	/// <summary>
	/// Completing the silver particles quest switches the loader immediately, without waiting for a
	/// scene reload.
	/// </summary>
	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if(args.quest.Id == (int)QuestId.BA2_FindSilverParticles)
			Actor.ForceLoaderCheck();
	}
}
