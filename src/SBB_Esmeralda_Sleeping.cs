/*
 * Keeps Esmeralda asleep until the player uses the megaphone on her. A MegaPhone use target is
 * attached once BA1_WakeEsmeralda is assigned, either right away or later through the
 * QuestAssigned message. Picking the item completes the wake condition. After that save, she
 * wakes, the player speaks a megaphone oneliner while suspended, and her mission dialog starts.
 * When that dialog ends, BA1_FindAlarmClock is assigned and a loader check follows.
 */
using UnityEngine;
using System.Collections;
using Lornevel;
using Lornevel.Story;

public class SBB_Esmeralda_Sleeping : EsmeraldaStoryBehaviour
{
    /// <summary>
    /// Passed as the target's showIconDistance.
    /// </summary>
    public static readonly float ShowIconDistance = 4f;

    private BackpackItemTarget target;
    private string useAnchorOutsideShopName = "UseAnchor";

    protected override void DoInit()
    {
        ActorController.ToggleSleeping(true);

        // If the quest is already assigned, for example when the scene reloads mid-quest, the
        // target is created at once and no listener is needed.
        if (GameController.Story.QuestMan.IsAssigned(QuestId.BA1_WakeEsmeralda))
        {
            CreateTarget();
        }
        else
        { 
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, 
                new Callback<QuestMessageArgs>(OnQuestAssigned));
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.BA1_WakeEsmeralda)
        {
            // The listener is removed on the first matching assignment, so a later QuestAssigned
            // message cannot attach a second target.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, 
                new Callback<QuestMessageArgs>(OnQuestAssigned));

            CreateTarget();
        }
    }

    private void CreateTarget()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.showIconDistance = ShowIconDistance;
        // The icon anchors to a child named UseAnchor that may sit at any depth under this object.
        // It waits for the MegaPhone actor id.
        target.Init(gameObject.FindChildRecursively(useAnchorOutsideShopName).transform, ActorId.MegaPhone);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);
        GameController.Story.QuestMan.CompleteCondition(QuestId.BA1_WakeEsmeralda, 
            QuestConditions.BA1_WakeEsmeralda.WokeEsmeralda, ipp.ssr);

        // The wake-up coroutine starts only from the save request's callback, so it runs after the
        // condition completion has been processed.
        ipp.ssr.AddCallback(result => StartCoroutine(DoWakeUp()));
    }

    private IEnumerator DoWakeUp()
    {
        ActorController.ToggleSleeping(false);
        // The activator is switched off for the whole oneliner and switched back on only after the
        // player and HUD are restored.
        ActorController.activator.SetActive(false);
        
        {
            GameController.Instance.PlayerController.Suspend(); // suspend waiting for dialogue
            UIController.Instance.HideHUD();

            yield return StartCoroutine(PlayerOneliners.DoSpeakOneliner(OnelinerCatagory.Megaphone));

            UIController.Instance.ShowHUD();
            GameController.Instance.PlayerController.Resume();
        }

        ActorController.activator.SetActive(true);
        actorOneliners.enabled = true;

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Other ended dialogs are ignored, and the listener stays subscribed until her own dialog
        // ends.
        if (args.dialog != Actor.State.CurrentDialog)
            return;

        GameController.Story.QuestMan.AssignQuest(QuestId.BA1_FindAlarmClock, args.ssr);

        // The loader check waits for the assignment's save. The Sleeping loader's condition,
        // BA1_WakeEsmeralda completed, is already met at this point, so the check can advance her
        // to the FindAlarmClock stage.
        args.ssr.AddCallback(result => Actor.ForceLoaderCheck());
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
    }
}
