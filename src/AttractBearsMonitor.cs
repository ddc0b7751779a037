/*
 * Keeps the honey-pie recipe checklist and the quest icons of MadameQ and BusyBee in step with
 * BA5_AttractBears. StartMonitor subscribes to backpack, quest-completion and dialog-end messages,
 * then runs both updates once. A backpack change reruns both updates with a request of its own. A
 * quest completion reruns only the checklist, and the end of any of three listed dialogs reruns
 * only the icons; both reuse the request the message carries. Every decision is read fresh from
 * quest, dialog and backpack state, so the monitor keeps no fields.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class AttractBearsMonitor : QuestMonitor
{
    public AttractBearsMonitor()
    {
    }

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.BA5_AttractBears);
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        // One request is filled by both updates and executed once, after the listeners are
        // registered.
        StateSaveRequest ssr = new StateSaveRequest();
        UpdateChecklist(ssr);
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    /// <summary>
    /// Does nothing until BA5_KwietGeeftMissieVijs has finished. After quest completion, both
    /// actors go inactive and their states are added to the request. Before that, MadameQ is a
    /// giver until BA5_MQGeeftMissieHoningTaart finishes and a target afterwards, and BusyBee stays
    /// a target until a HoneyPot is in the backpack.
    /// </summary>
    private void InitQuestNavs(StateSaveRequest ssr)
    {
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA5_KwietGeeftMissieVijs))
        {
            Actor mq = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MadameQ);
            Actor busyBee = GameController.Story.ActorMan.FindActorByObjectId(ActorId.BusyBee);

            if (IsCompleted)
            {
                mq.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
                ssr.Add(mq.State, false);
                busyBee.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
                ssr.Add(busyBee.State, false);
            }
            else
            {
                mq.State.CurrentQuestStatus = GameController.Story.DialogMan.
                                                             IsDialogFinished(
                                                                              DialogNames.
                                                                                  BA5_MQGeeftMissieHoningTaart)
                                                  ? QuestNavInfo.QuestIconType.QuestTarget
                                                  : QuestNavInfo.QuestIconType.QuestGiver;
            
                busyBee.State.CurrentQuestStatus = GameController.Story.BackPack.
                                                                  ContainsActorByObjectId(ActorId.HoneyPot)
                                                       ? QuestNavInfo.QuestIconType.Inactive
                                                       : QuestNavInfo.QuestIconType.QuestTarget;
            }
        }
    }

    /// <summary>
    /// Mirrors the backpack onto the recipe checklist. The raisin and honey pot entries are ensured
    /// while one is carried and removed otherwise, and whipped cream is ensured in both branches.
    /// Once the quest is completed, all three are ensured regardless of the backpack.
    /// </summary>
    private void UpdateChecklist(StateSaveRequest ssr)
    {
        Actor recipe = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeHoneyPie);
        if (IsCompleted)
        {
            ActorState.EnsureItemOnChecklist(recipe, ActorId.Raisin, ssr);
            ActorState.EnsureItemOnChecklist(recipe, "whippedcream", ssr);
            ActorState.EnsureItemOnChecklist(recipe, ActorId.HoneyPot, ssr);
        }
        else
        {
            if (GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.Raisin) != null)
                ActorState.EnsureItemOnChecklist(recipe, ActorId.Raisin, ssr);
            else
                ActorState.RemoveItemFromChecklist(recipe, ActorId.Raisin, ssr);

            if (GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.HoneyPot) != null)
                ActorState.EnsureItemOnChecklist(recipe, ActorId.HoneyPot, ssr);
            else
                ActorState.RemoveItemFromChecklist(recipe, ActorId.HoneyPot, ssr);

            ActorState.EnsureItemOnChecklist(recipe, "whippedcream", ssr);
        }
    }

    /// <summary>
    /// Removes exactly the three handlers StartMonitor registered, so any new subscription there
    /// needs a matching removal here.
    /// </summary>
    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    /// <summary>
    /// Only these three dialogs can change the icons, so all other dialog endings are ignored.
    /// </summary>
    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA5_KwietGeeftMissieVijs
            || args.dialog == DialogNames.BA5_MQGeeftMissieHoningTaart
            || args.dialog == DialogNames.BA5_MQUseIconHoningtaart)
            InitQuestNavs(args.ssr);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Runs for every completed quest, not only this one, and uses the request the message
        // carries.
        UpdateChecklist(args.ssr);
    }

    /// <summary>
    /// The backpack message carries no request, so one is created here and executed after both
    /// updates.
    /// </summary>
    private void OnBackpackChanged()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        UpdateChecklist(ssr);
        InitQuestNavs(ssr);
        ssr.Execute();
    }
}
