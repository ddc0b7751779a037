using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// This SBB scripts asks GameController to start a dialog when clicked upon
/// In this case it's Napea's dialog about finding the moonstones
/// </summary>
public class SBB_Napea_Moonstones : StoryBehaviour
{
    /// <summary>
    /// Dialog node ids at which the moonstones quest is handed out; the dialog reaches the
    /// assignment through either branch.
    /// </summary>
    readonly int assignMoonstonesQuestNode = 25;
    readonly int assignMoonstonesQuestNode2 = 18;

    /// <summary>
    /// Napea panics and offers the quest only once the dream-machine prerequisites are done,
    /// Melia's mission dialog is finished, and moonstones is not yet assigned. Otherwise her quest
    /// icon is inactive.
    /// </summary>
    protected override void DoInit()
    {
        GetComponent<NPCTurnHead>().enabled = false;
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_NapeaGateKeeperFunctie);

        if (GameController.Story.QuestMan.IsCompleted(SBB_DreamMachine_Broken_Loader.PrerequisiteQuests)
                && GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_MeliaGeeftMissie)
                && !GameController.Story.QuestMan.IsAssigned(QuestId.BA2_FindMoonstones))
        {
            GetComponent<Animator>().SetBool("Panic", true);
            Actor.Highlighted = true;
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
        }
        else
			Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    /// <summary>
    /// Called when dialog has finished, and also assign quest and trigger Luna Mode.
    /// </summary>
    /// <param name="args"> Arguments contain the dialog finished, the node and the context for savestates </param>
    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == Actor.CurrentDialog)
        {
			Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
			Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            Actor.Highlighted = false;
            // Only endings through the assigning nodes give the quest and start the Luna
            // magnifying-glass timelock. Other endings just clear the highlight.
            if (args.node == assignMoonstonesQuestNode || args.node == assignMoonstonesQuestNode2)
            {
                GameController.Story.QuestMan.AssignQuest(QuestId.BA2_FindMoonstones, args.ssr);
                MonoSingleton<TimelockManager>.Instance.ActivateTimelock(TimeLockId.BA2_LunaMagnifyingGlass);
            }
        }
    }
}
