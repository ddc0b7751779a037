/*
 * Handles the BA2_MakeSweetLongCocktail quest. It decides whether a cocktail's JSON data counts as
 * the sweet long cocktail and fills the recipe actor's checklist. It also sets icons on the
 * monocle and hamster actors and, on completion, makes the powder and recipe discardable by hand.
 * StartMonitor sets icons and checklist with one request. A corridor scene load refreshes the
 * icons with a fresh request, while quest and dialog handlers use the request passed in the
 * message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class MakeSweetLongCocktailMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA2_MakeSweetLongCocktail;

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    /// <summary>
    /// Returns true only when the deco array holds both required ids and the particles array holds
    /// the completion particle. For example, decos iceCube and passionFruit with
    /// SweetLongCocktailParticle give true, but the same decos with no particles key give false.
    /// </summary>
    public static bool IsSweetLongCocktail(JSONObject cocktailData)
    {
        List<string> completionDecoIds = new List<string> { "passionFruit", "iceCube" };
        string completionParticle = "SweetLongCocktailParticle";

        JSONArray decos = cocktailData.GetArray("deco");
        for (int i = 0; i < decos.Length; i++)
        {
            string decoId = decos[i].Obj.GetString("id");
            // Each required id is removed when first seen, so duplicates, extra decos and their
            // order make no difference.
            if (completionDecoIds.Contains(decoId))
            {
                completionDecoIds.Remove(decoId);
            }
            // Stops scanning as soon as both ids have been found.
            if (completionDecoIds.Count == 0)
            {
                break;
            }
        }
        if (completionDecoIds.Count > 0)
        {
            return false;
        }

        if (!cocktailData.ContainsKey("particles"))
        {
            return false;
        }
        JSONArray particles = cocktailData.GetArray("particles");
        for (int i = 0; i < particles.Length; i++)
        {
            if (particles[i].Str == completionParticle)
            {
                return true;
            }
        }
        return false;
    }

    #region QuestMonitor overwrites
    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);

        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        UpdateChecklist(ssr);
        ssr.Execute();
    }
    #endregion
    #region Helper functions
    void UpdateChecklist(StateSaveRequest ssr)
    {
        Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeSweetLongCocktail);
        JSONObject checklist = actor.State.GetObject("checklist");
        // After completion, all three items are ensured on the checklist.
        if (IsCompleted)
        {
            ActorState.EnsureItemOnChecklist(actor, "icecubes", ssr);
            ActorState.EnsureItemOnChecklist(actor, "passionfruit", ssr);
            ActorState.EnsureItemOnChecklist(actor, ActorId.SweetLongPowder, ssr);
        }
        else
        {
            // While the quest is open, the two decorations are added directly, and the powder is
            // added only once it is in the backpack.
            checklist.Add("icecubes", 1);
            checklist.Add("passionfruit", 1);

            if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.SweetLongPowder))
            {
                ActorState.EnsureItemOnChecklist(actor, ActorId.SweetLongPowder, ssr);
            }
        }
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }

    void OnSceneLoaded(string scene)
    {
        // Only the corridor scene triggers a refresh.
        if (scene == GlobalNames.CorridorSceneName)
        {
            StateSaveRequest ssr = new StateSaveRequest();
            InitQuestNavs(ssr);
            ssr.Execute();
        }
    }

    void InitQuestNavs(StateSaveRequest ssr)
    {
        var qMan = GameController.Story.QuestMan;
        // Icons stay untouched until BA2_PickMagentaMushroom is completed.
        if (!qMan.IsCompleted(QuestId.BA2_PickMagentaMushroom))
        {
            return;
        }

        ActorManager actMan = GameController.Story.ActorMan;
        Actor monocleActor = actMan.FindActorByObjectId(ActorId.Monocle);
        Actor hamsterActor = actMan.FindActorByObjectId(ActorId.HapHamster);

        if (IsCompleted)
        {
            monocleActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(monocleActor.State);
            hamsterActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(hamsterActor.State);
        }
        else
        {
            var dMan = GameController.Story.DialogMan;
            // The monocle shows ChecklistAvailable until its cocktail dialog finishes, then
            // QuestTarget.
            monocleActor.State.CurrentQuestStatus = dMan.IsDialogFinished(DialogNames.BA2_MonocleLieflangcocktail) ? 
                QuestNavInfo.QuestIconType.QuestTarget : 
                QuestNavInfo.QuestIconType.ChecklistAvailable;

            // The hamster is a target while the quest is active and its cocktail dialog has not
            // finished.
            if (qMan.IsActive(AssociatedQuest) &&
                !dMan.IsDialogFinished(DialogNames.BA2_HapHamsterLieflangcocktail))
            {
                hamsterActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
            }
            else
            {
                hamsterActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            }
        }
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
            UpdateChecklist(args.ssr);
            MakeQuestItemsDiscardable(args.ssr);
        }
    }

    void MakeQuestItemsDiscardable(StateSaveRequest ssr)
    {
        Actor minishaker = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.SweetLongPowder);
        minishaker.State.DiscardByHandEnabled = true;
        // Both discard flags are added with a second argument of false, unlike the single-argument
        // Add used for icon states.
        ssr.Add(minishaker.State, false);

        Actor recipe = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeSweetLongCocktail);
        recipe.State.DiscardByHandEnabled = true;
        ssr.Add(recipe.State, false);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        // Only the hamster's dialog closes its target window, so only that dialog triggers a
        // refresh.
        if (args.dialog == DialogNames.BA2_HapHamsterLieflangcocktail)
        {
            InitQuestNavs(args.ssr);
        }
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
            UpdateChecklist(args.ssr);
        }
    }
    #endregion
}
