/*
 * Fills in a checklist on the Calypso action plan as conversations end, and offers a check for
 * whether that plan is complete. StartMonitor subscribes OnDialogEnded to dialog-ended messages,
 * and OnDestroy removes it. Each of five dialog names maps to an animal, and each animal maps to
 * an entry string. When one of those dialogs ends, its entry is written onto the backpack's action
 * plan, the change is saved, and Calypso Jack is re-initialized.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class DrawUpActionPlanCalypsoBarMonitor : QuestMonitor
{
    /// <summary>
    /// Every animal value here is also a key in _entries. Once the dialog name is found, the
    /// chained lookups in OnDialogEnded therefore cannot miss.
    /// </summary>
    static readonly Dictionary<string, ActorId> _dialogs = new Dictionary<string, ActorId>
    {
        { DialogNames.AA3_FlamingosWantMusic, ActorId.Flamingo },
        { DialogNames.AA3_QAnimalsWantCleanliness, ActorId.QDog },
        { DialogNames.AA3_FlipFlopWantCoffee, ActorId.Flip },
        { DialogNames.AA3_PascalGivesQuestGetFlamingosOffStage, ActorId.SeabearPascal },
        { DialogNames.AA3_SeaCowUseIconWakame, ActorId.SeaCow }
    };

    static readonly Dictionary<ActorId, string> _entries = new Dictionary<ActorId, string>
    {
        { ActorId.Flamingo, "actionplan_music" },
        { ActorId.QDog, "actionplan_cleaner" },
        { ActorId.Flip, "actionplan_coffee" },
        { ActorId.SeabearPascal, "actionplan_handkerchief" },
        { ActorId.SeaCow, "actionplan_fries" }
    };

    public DrawUpActionPlanCalypsoBarMonitor() { }

    public override bool IsAssignable
    {
        get { return QuestMan.IsAssigned(QuestId.AA3_FindSeaCow); }
    }

    public override ActorId[] Givers
    {
        get
        {
            // Speurneus gives the quest until the drink dialog has finished, and Calypso Jack
            // gives it after that.
            if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_SpeurneusNeedsDrink))
                return new ActorId[] { ActorId.CalypsoJack };

            return new ActorId[] { ActorId.Speurneus };
        }
    }

    public override ActorId[] Targets
    {
        get { return new[] { ActorId.CalypsoJack }; }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        if (_dialogs.ContainsKey(args.dialog))
        {
            var ssr = new StateSaveRequest();
            Actor backPackActionPlan = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.ActionPlanCalypso);
            ActorId animalId = _dialogs[args.dialog];
            // The checklist text change is collected in ssr and executed right away, before Jack
            // is forced to re-initialize.
            ActorState.SetItemTextOnChecklist(backPackActionPlan, animalId, "text", _entries[animalId], ssr);
            ssr.Execute();
            Actor jack = GameController.Story.ActorMan.FindActorByObjectId(ActorId.CalypsoJack);
            jack.ForceInitialize();
        }
    }

    public static bool IsActionPlanFilledOut()
    {
        Actor actionPlan = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ActionPlanCalypso);
        JSONObject checklist = actionPlan.State.GetObject("actorchecklist");
        JSONObject subChecklist = checklist.GetObject("actor");
        bool filledOut = true;
        // Every entry under actorchecklist.actor must have non-empty text. For example, five
        // entries with one blank give false. An empty sub-object gives true, because no entry can
        // clear the flag.
        foreach (KeyValuePair<string, JSONValue> kvp in subChecklist)
        {
            if (ActorState.GetItemTextOnChecklist(actionPlan, kvp.Key, "text") == string.Empty)
                filledOut = false;
        }

        return filledOut;
    }
}
