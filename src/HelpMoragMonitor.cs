/*
 * Defines the Morag help quest, which can be assigned while the petrol quest is assigned. It
 * starts a cutscene when one particular dialog ends.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class HelpMoragMonitor : QuestMonitor
{
    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_CollectPetrol);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Morag };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Morag };
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted {
        get {
            return new ActorId[] { ActorId.WandAsh, ActorId.WandMahogany, ActorId.CrocodileTears };
        }
    }

    /// <summary>
    /// Subscribes in Awake rather than in StartMonitor, so the dialog listener is live as soon as
    /// the component exists, whether or not the monitor is started.
    /// </summary>
    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if(args.dialog == DialogNames.VA1_MoragUseIconToverstokje)
        {
            UIController.StartCutscene(GlobalNames.VA1MoragStaf1Cutscene);
        }
    }
}
