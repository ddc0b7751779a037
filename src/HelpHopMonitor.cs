/*
 * Tracks the QA2_HelpHop quest for the hop hamster. The properties report completion,
 * assignability and which actors currently matter, and two message listeners react to finished
 * dialogs and to quest completion. Targets checks the same dialog names that OnDialogFinished
 * reacts to, so an actor gets ForceLoaderCheck at the moment it joins the target list. The
 * listeners exist only after StartMonitor has run, and OnDestroy removes them.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class HelpHopMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.QA2_HelpHop;
    #region QUEST_MONITOR_PROPERTIES

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override bool IsAssignable
    {
        // Assignable only after QA2_MakePowerFood is completed, which chains this quest behind it.
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA2_MakePowerFood); }
    }

    public override ActorId[] Givers
    {
        get { return new ActorId[] { ActorId.HopHamster }; }
    }

    public override ActorId[] Targets
    {
        get
        {
            DialogManager dialogMan = GameController.Story.DialogMan;
            //Always contains hop hamster.
            List<ActorId> actors = new List<ActorId>()
            {
                ActorId.HopHamster
            };
            // The statue becomes a target once QA2_HopFeedbackHand has finished and stays one from
            // then on.
            if(dialogMan.IsDialogFinished(DialogNames.QA2_HopFeedbackHand))
            {
                actors.Add(ActorId.SpybondStatue);
            }
            // Sibold is a target only between QA2_HopUseIconHand finishing and
            // QA2_SiboldUseIconFortelijm finishing; he is left out before the first and after the
            // second.
            if (dialogMan.IsDialogFinished(DialogNames.QA2_HopUseIconHand) && !dialogMan.IsDialogFinished(DialogNames.QA2_SiboldUseIconFortelijm))
            {
                actors.Add(ActorId.Sibold);
            }
            return actors.ToArray();
        }
    }
    #endregion

    public override void StartMonitor()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Reacts only to this quest's own completion: it turns on the statue's hand, switches off
        // Hop's ActorHighlight, calls ForceLoaderCheck on Hop and hands out the letter pin code.
        if (args.quest.Id == (int)AssociatedQuest)
        {
            Actor statue = GameController.Story.ActorMan.FindActorByObjectId(ActorId.SpybondStatue);
            statue.ActorInstance.gameObject.GetComponent<SpybondStatue>().SetHandActive(true);
            Actor hop = GameController.Story.ActorMan.FindActorByObjectId(ActorId.HopHamster);
            hop.ActorInstance.gameObject.GetComponent<ActorHighlight>().enabled = false;
            hop.ForceLoaderCheck();
            GiveLetterPinCode(args.ssr);
        }
    }

    /// <summary>
    /// Builds a new actor from the SecretPincode actor found by id and adds it to the backpack
    /// under the given save request, so that when called from OnQuestCompleted it is saved with the
    /// completion.
    /// </summary>
    private void GiveLetterPinCode(StateSaveRequest ssr)
    {
        Actor letterPin = GameController.Story.ActorMan.FindActorByObjectId(ActorId.SecretPincode);
        letterPin = GameController.Story.ActorMan.CreateNewActor(letterPin);
        letterPin.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        ActorManager actorMan = GameController.Story.ActorMan;

        if (args.dialog == DialogNames.QA2_HopFeedbackHand)
        {
            actorMan.FindActorByObjectId(ActorId.SpybondStatue).ForceLoaderCheck();
        }

        if (args.dialog == DialogNames.QA2_HopUseIconHand)
        {
            actorMan.FindActorByObjectId(ActorId.Sibold).ForceLoaderCheck();
        }
    }
}
