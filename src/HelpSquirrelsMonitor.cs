/*
 * Keeps the BA3_HelpSquirrels quest in step with play. It sets quest-nav icons on three actors,
 * re-creates acorns and the bread recipe when they are missing, and fires a button action when
 * lianas are gained. StartMonitor subscribes to messages, then runs the acorn, recipe and nav
 * checks against one StateSaveRequest, which is executed once at the end. Handlers reuse the
 * request carried in the message args.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class HelpSquirrelsMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA3_HelpSquirrels;

    /// <summary>
    /// Liana count from the last scene load or backpack change. It starts at 0, so before the first
    /// scene load any lianas already held count as new.
    /// </summary>
    private int amountOfLianas;

    public override bool IsCompleted
    {
        get
        {
            Actor recipeSquirrelBreadActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeSquirrelBread);
            // True only when the quest is completed and the recipe actor is either in the backpack
            // or flagged DiscardByHandEnabled. A completed quest with the recipe missing and not
            // discardable reports false until CheckRecipeAquired adds it back.
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest) && 
                (GameController.Story.BackPack.ContainsActor(recipeSquirrelBreadActor.Id) || 
                 recipeSquirrelBreadActor.State.DiscardByHandEnabled);
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);

        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

        // One request gathers the changes from all three checks, so they are written together by
        // the single Execute call.
        StateSaveRequest ssr = new StateSaveRequest();
        CheckAcornsAquired(ssr);
        CheckRecipeAquired(ssr);
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    private void InitQuestNavs(StateSaveRequest ssr)
    {
        // In acts 1 and 2 the icons are left untouched.
        if (GameController.Story.CurrentAct <= 2)
        {
            return;
        }

        ActorManager actMan = GameController.Story.ActorMan;
        DialogManager dMan = GameController.Story.DialogMan;

        Actor boomenieActor = actMan.GetActorByStateId(InstanceIds.Micky);
        Actor squirrelActor = actMan.GetActorByStateId(InstanceIds.SnipVerkouden);
        Actor tomteActor = actMan.GetActorByStateId(InstanceIds.Tomte);

        if (GameController.Story.QuestMan.IsCompleted(AssociatedQuest))
        {
            boomenieActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(boomenieActor.State);

            squirrelActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(squirrelActor.State);

            tomteActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(tomteActor.State);
        }
        else
        {
            // boomenieActor shows ChecklistAvailable until the mission dialog has finished, then
            // QuestTarget until the quest completes.
            boomenieActor.State.CurrentQuestStatus = dMan.IsDialogFinished(DialogNames.BA3_MEnKGeeftMissieKahatsjoe) ? QuestNavInfo.QuestIconType.QuestTarget : QuestNavInfo.QuestIconType.ChecklistAvailable;

            // The squirrel is a target only between the mission dialog and the mini-game-won
            // dialog. With the mission done and the game not won, it gets QuestTarget; with both
            // done, it gets Inactive.
            if (dMan.IsDialogFinished(DialogNames.BA3_MEnKGeeftMissieKahatsjoe) && !dMan.IsDialogFinished(DialogNames.BA3_SnipVerkoudenMiniGameWon))
            {
                squirrelActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
            }
            else
            {
                squirrelActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            }

            // Tomte uses the same kind of window, opened by the nuts mission dialog and closed by
            // the trade dialog.
            if (dMan.IsDialogFinished(DialogNames.BA3_MEnKGeeftMissieNoten) && !dMan.IsDialogFinished(DialogNames.BA3_TomteNotenWisselen))
            {
                tomteActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
            }
            else
            {
                tomteActor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            }
        }
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA3_SnipVerkoudenMiniGameWon ||
            args.dialog == DialogNames.BA3_TomteNotenWisselen ||
            args.dialog == DialogNames.BA3_MEnKGeeftMissieNoten)
        {
            InitQuestNavs(args.ssr);
        }
    }

    void OnSceneLoaded(string scene)
    {
        // Resets the baseline on every scene load, so lianas already held when a scene opens do
        // not trigger the action.
        amountOfLianas = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Liana).Count();
    }

    void OnBackPackChanged()
    {
        int lianaCount = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Liana).Count();
        // Only a rise counts. Going from 2 to 3 lianas fires the action once, while going from 3
        // to 1 just lowers the baseline.
        if (lianaCount > amountOfLianas)
        {
            Actions.PressedButtonAction("CollectedLianas");
        }
        amountOfLianas = lianaCount;
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            // Icons are cleared first, and then the recipe is granted if it is neither held nor
            // discardable.
            InitQuestNavs(args.ssr);
            CheckRecipeAquired(args.ssr);
        }
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            InitQuestNavs(args.ssr);
        }
    }

    void CheckAcornsAquired(StateSaveRequest ssr)
    {
        Story s = GameController.Story;

        // Acorns are created only after the nuts mission dialog, while neither acorns nor goblin
        // salad are held and the quest is still open.
        if (s.DialogMan.IsDialogFinished(DialogNames.BA3_MEnKGeeftMissieNoten) &&
            !s.BackPack.ContainsActorByObjectId(ActorId.Acorn) &&
            !s.BackPack.ContainsActorByObjectId(ActorId.GoblinSalad) &&
            !s.QuestMan.IsCompleted(AssociatedQuest))
        {
            Actor acornActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Acorn);
            // Makes NbNuts copies of the acorn template actor. Each copy is registered for
            // BoomenieWisdomFieldSceneName, initialised in the current scene and added with
            // WhenNew.
            for (int i = 0; i < SBB_Micky_TradeNuts.NbNuts; i++)
            {
                Actor acornDuplicate = GameController.Story.ActorMan.CreateDuplicate(
                    acornActor.Id,
                    typeof(CollectibleItem).ToString(),
                    acornActor.ToString(),
                    GlobalNames.BoomenieWisdomFieldSceneName);
                acornDuplicate.Init(GameController.Instance.CurrentScene);
                acornDuplicate.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
            }
        }
    }

    void CheckRecipeAquired(StateSaveRequest ssr)
    {
        if (!GameController.Story.QuestMan.IsCompleted(AssociatedQuest))
        {
            return;
        }
        Actor recipeSquirrelBreadActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeSquirrelBread);
        BackPack backPack = GameController.Story.BackPack;
        // Uses the same test as IsCompleted, so a completed quest always ends with the recipe
        // either held or discardable.
        if (backPack.ContainsActor(recipeSquirrelBreadActor.Id) || recipeSquirrelBreadActor.State.DiscardByHandEnabled)
        {
            return;
        }
        recipeSquirrelBreadActor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
    }
}
