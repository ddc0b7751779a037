/*
 * Drives the act 1 ending around the ship hamster quest and keeps the incense checklist in the
 * backpack in sync. When the quest is assigned, the incense spot is reloaded once. Each backpack
 * change recomputes the checklist. Each time the gatekeeper dialog with Speurneus ends, the code
 * checks four prerequisite quests, the incense spot's firestone flag and a timelock. From these it
 * decides whether to start the timelock or to finish the act.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class LureSchipHamsterMonitor : QuestMonitor
{
    public override ActorId[] Targets
    {
        get
        {
            return new[] { ActorId.Speurneus };
        }
    }

    public override ActorId[] DiscardableItemsOnQuestCompleted
    {
        get
        {
            return new[] { ActorId.Charcoal, ActorId.CinnamonStick, ActorId.Rose, ActorId.Jasmin, ActorId.FireStone, ActorId.ListIncenseParts };
        }
    }

    private static readonly ActorId[] IncenseTwoIngredients = new[] { ActorId.Charcoal, ActorId.CinnamonStick };
    private static readonly ActorId[] IncenseThreeIngredients = new[] { ActorId.Charcoal, ActorId.CinnamonStick, ActorId.Rose };
    private static readonly ActorId[] IncenseIngredients = new[] { ActorId.Charcoal, ActorId.CinnamonStick, ActorId.Rose, ActorId.Jasmin };

    /// <summary>
    /// False whenever the incense spot actor cannot be found or has no loaded instance. So the act
    /// can progress only while that spot is loaded, even if its state flag is set.
    /// </summary>
    private bool CompletedAllNeededMissions
    {
        get
        {
            Actor incenseSpot = GameController.Story.ActorMan.FindActorByObjectId(ActorId.IncenseSpot);
            if (incenseSpot == null || incenseSpot.ActorInstance == null)
            {
                return false;
            }

            bool hasFirestones = incenseSpot.State.GetBool("hasfirestones");
            // The cast selects the IsCompleted overload that takes a sequence of quests.
            bool isDoneWithAttunedFasion = GameController.Story.QuestMan.IsCompleted((IEnumerable<QuestId>)new[] { QuestId.VA1_MakeClothesNormal, QuestId.VA1_HelpMorag, QuestId.VA1_GetCrocodileTears, QuestId.VA1_MakeFirecocktailYuki });

            bool hasDoneStuff = hasFirestones && isDoneWithAttunedFasion;
            return hasDoneStuff;
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == MonitoredQuest.Id)
        {
            Actor incenseSpot = GameController.Story.ActorMan.FindActorByObjectId(ActorId.IncenseSpot);
            if (incenseSpot != null)
            {
                incenseSpot.ForceLoaderCheck();
            }

            // Unsubscribes after the first match, so the reload happens once per monitor lifetime.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.VA1_SpeurneusGatekeeper)
        {
            return;
        }

        // Two endings of the dialog are needed. The first, with everything done, activates the
        // timelock and rechecks Speurneus. A later one, after the timelock has passed, ends the
        // act. Ending the act removes this listener, and the check below then fails because the
        // timelock has passed.
        if (TimelockManager.Instance.IsTimelockPassed(TimeLockId.VA1_ShipHamster) && CompletedAllNeededMissions)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
            EndAct(args.ssr);

        }

        if (!TimelockManager.Instance.IsTimelockPassed(TimeLockId.VA1_ShipHamster) && CompletedAllNeededMissions)
        {
            TimelockManager.Instance.ActivateTimelock(TimeLockId.VA1_ShipHamster);
            GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus).ForceLoaderCheck();
        }
    }

    private void OnBackpackChanged()
    {
        BackPack backPack = GameController.Story.BackPack;
        Actor list = backPack.GetFirstActorByObjectId(ActorId.ListIncenseParts);


        // Nothing is updated until the incense list is in the backpack.
        if (list != null)
        {
            StateSaveRequest ssr = new StateSaveRequest();
            // Each raw ingredient is first ticked only if it is held. The combined items below
            // then re-tick ingredients that were already used up.
            foreach (ActorId ingredient in IncenseIngredients)
            {
                if (backPack.ContainsActorByObjectId(ingredient))
                {
                    ActorState.EnsureItemOnChecklist(list, ingredient, ssr);
                }
                else
                {
                    ActorState.RemoveItemFromChecklist(list, ingredient, ssr);
                }
            }

            // Example: holding IncenseTwoIngredients and Rose, the loop above removes Charcoal,
            // CinnamonStick and Jasmin and ticks Rose. This branch then re-ticks Charcoal and
            // CinnamonStick, leaving three ticked. Only the first matching branch runs.
            if (backPack.ContainsActorByObjectId(ActorId.IncenseTwoIngredients))
            {
                foreach (ActorId ingredient in IncenseTwoIngredients)
                {
                    ActorState.EnsureItemOnChecklist(list, ingredient, ssr);
                }
            }
            else if (backPack.ContainsActorByObjectId(ActorId.IncenseThreeIngredients))
            {
                foreach (ActorId ingredient in IncenseThreeIngredients)
                {
                    ActorState.EnsureItemOnChecklist(list, ingredient, ssr);
                }
            }
            else if (backPack.ContainsActorByObjectId(ActorId.Incense) || GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA1_SpeurneusUseIconWierook))
            {
                foreach (ActorId ingredient in IncenseIngredients)
                {
                    ActorState.EnsureItemOnChecklist(list, ingredient, ssr);
                }
            }


            // All checklist changes from this pass are saved together.
            ssr.Execute();
        }
    }

    private void EndAct(StateSaveRequest ssr)
    {
        // Finishing the act, the cutscene and the quest condition are all queued on the dialog's
        // save request rather than on a new one.
        GameController.Story.SetActFinished(1,ssr);
        UIController.StartCutscene(GlobalNames.VernieAct1CutsceneName, GlobalNames.VernieLavaVillage, "OutSwampLavaVillage", false);
        MonitoredQuest.CompleteCondition(QuestConditions.VA1_LureSchipHamster.Lureshiphamster, ssr);
    }

}
