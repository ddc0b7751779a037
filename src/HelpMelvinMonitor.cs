/*
 * Follows the Melvin help quest. It switches the mini telepolser on Melvin's scene object to match
 * whether the quest is completed, and reacts to two dialog endings. The switch runs as a coroutine
 * after every scene load and again when this quest completes. It first waits until actors have
 * started, so that Melvin's instance can be looked up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel.Story;
using Lornevel;
using System.Linq;

public class HelpMelvinMonitor : QuestMonitor {
    private QuestId AssociatedQuest = QuestId.VA2_HelpMelvin;

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA2_SearchMelvin);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Melvin };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.Melvin, ActorId.MadameQ, ActorId.Kosmon, ActorId.Monocle, ActorId.Oculientje };
        }
    }


    public override void StartMonitor()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);

        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);

        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            StartCoroutine(SetMiniTelepolserInactiveIfNeeded());
        }
    }

    private void OnSceneLoaded(string scene)
    {
        StartCoroutine(SetMiniTelepolserInactiveIfNeeded());
    }

    IEnumerator SetMiniTelepolserInactiveIfNeeded()
    {
        while (!GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        Actor melvin = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Melvin);

        // If Melvin has no loaded instance nothing is changed. The telepolser is set active when
        // the quest is completed and inactive while it is not.
        if (melvin.ActorInstance != null)
        {
            melvin.ActorInstance.GetComponent<MelvinMiniTelepolser>().SetMiniTelepolserActive(GameController.Story.QuestMan.IsCompleted(AssociatedQuest));
        }
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.VA2_HapAppelmoes)
        {
            //Make sure that all of the apple sauce spots from all current scenes are reloaded

            var spots = GameController.Story.ActorMan.FindActorsByObjectId(ActorId.AppleSaucePot).ToArray();
            // Pots whose actor has no instance are skipped. Each loaded pot's reload is queued on
            // the dialog's save request.
            for (int i = 0; i < spots.Length; i++)
            {
                if (spots[i].ActorInstance != null)
                {
                    spots[i].ActorInstance.GetComponent<SBV_AppleSauceSpot_IngedrientGathering>().ReloadPot(args.ssr, false);
                }
            }
        }

        // This check is separate from the apple sauce one above. After the minigame-won dialog,
        // Melvin's loader is rechecked.
        if (args.dialog == DialogNames.VA2_MiloMinigameWon)
        {
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Melvin).ForceLoaderCheck();
        }
    }
}
