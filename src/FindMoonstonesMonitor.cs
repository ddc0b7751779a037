/*
 * Runs the moonstone quest and the close of act 2. When the magnifying-glass actor shows up in the
 * backpack, CheckBackpack starts Esmeralda's dialog. When that dialog ends, OnDialogFinished
 * updates her marker and runs CheckAct2Finished. That method marks act 2 finished, puts two
 * duplicated moonstone parts into the backpack and starts the act-2 cutscene. StartMonitor runs
 * the act check and the marker update once on its own save request. Ending that cutscene presses a
 * named button action, and completing the quest turns the dream machine's marker off.
 */
using Lornevel;
using Lornevel.Story;

public class FindMoonstonesMonitor : QuestMonitor
{
    private static readonly QuestId AssociatedQuest = QuestId.BA2_FindMoonstones;

    public override bool IsCompleted
    {
        get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest); }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);

        StateSaveRequest ssr = new StateSaveRequest();

        CheckAct2Finished(ssr);
        InitQuestNavs(ssr);

        ssr.Execute();
    }

    private void InitQuestNavs(StateSaveRequest ssr)
    {
        Actor esmeralda = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Esmeralda);

        // Because && binds tighter than ||, this reads as (quest active and dialog not finished)
        // or wake-Esmeralda quest not completed, and either half alone makes Esmeralda a target.
        if (GameController.Story.QuestMan.IsActive(AssociatedQuest) &&
            !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_EsmeraldaLunaloepBeschikbaar) ||
            !GameController.Story.QuestMan.IsCompleted(QuestId.BA1_WakeEsmeralda))
        {
            esmeralda.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        }
        else
        {
            esmeralda.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            ssr.Add(esmeralda.State);
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    private void OnCutsceneEnded(string cutscene)
    {
        if (cutscene == GlobalNames.BoomenieAct2CutsceneName)
        {
            // Reacts only to the act-2 cutscene that CheckAct2Finished starts.
            Actions.PressedButtonAction("Boomenie2");
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int) AssociatedQuest)
        {
            Actor machine = GameController.Story.ActorMan.FindActorByObjectId(ActorId.DreamMachine);
            machine.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            // The dream machine's inactive marker is saved on the completion's save request.
            args.ssr.Add(machine.State);
        }
    }

    private void OnBackPackChanged()
    {
        CheckBackpack();
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Only the magnifying-glass dialog matters here; the same dialog also gates CheckBackpack
        // and CheckAct2Finished.
        if (args.dialog != DialogNames.BA2_EsmeraldaLunaloepBeschikbaar)
        {
            return;
        }

        InitQuestNavs(args.ssr);
        // The marker update and the act check share the dialog's save request, so the act change
        // and the new moonstones are saved together with it.
        CheckAct2Finished(args.ssr);
    }

    private void CheckBackpack()
    {
        BackPack pack = GameController.Story.BackPack;

        // Once the dialog has finished, it is never started again from here, so later backpack
        // changes do not replay it.
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_EsmeraldaLunaloepBeschikbaar))
        {
            return;
        }

        if (pack.ContainsActorByObjectId(ActorId.LunaMagnifyingGlass))
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.BA2_EsmeraldaLunaloepBeschikbaar);
        }
    }


    private void CheckAct2Finished(StateSaveRequest ssr)
    {
        // Proceeds only after the dialog has finished and while the current act is 2 or lower. In
        // act 3, for example, it returns at once, so the moonstones are not handed out again.
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_EsmeraldaLunaloepBeschikbaar) ||
            GameController.Story.CurrentAct > 2)
        {
            return;
        }

        GiveMoonstones(ssr);
        // The cutscene starts after GiveMoonstones has added its changes to the save request, but
        // before the caller executes that request.
        UIController.StartCutscene(GlobalNames.BoomenieAct2CutsceneName, GlobalNames.BoomenieEntranceSceneName, "gamestarter", false);
    }

    private void GiveMoonstones(StateSaveRequest ssr)
    {
        // Act 2 is marked finished on the same save request as the new backpack items.
        GameController.Story.SetActFinished(2, ssr);

        Actor moonStone = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MoonStonePart);

        // Two copies are made from the single moonstone part actor. Each is created for the scene
        // named by BoomenieEntranceSceneName, initialised against the current scene and added to
        // the backpack.
        for (int i = 0; i < 2; i++)
        {
            Actor dup = GameController.Story.ActorMan.CreateDuplicate(
                moonStone.Id,
                typeof(CollectibleItem).ToString(),
                moonStone.ToString(),
                GlobalNames.BoomenieEntranceSceneName);
            dup.Init(GameController.Instance.CurrentScene);
            dup.AddToBackPack(ssr);
        }
    }
}
