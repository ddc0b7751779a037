/*
 * Runs Polpo's first octopuzzle. After the give dialog it assigns the puzzle quest if needed and
 * loads the master-mind scene, which returns to the abyss. When the behaviour initializes again, a
 * coroutine waits for loading and reads the scene parameter left by the game. A win plays the
 * success dialog, adds the harp, completes the puzzle condition in one save request, then forces a
 * loader check. A loss plays the fail dialog and listens for its end to offer a restart.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Polpo_OctopuzzleOne : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        var questMan = GameController.Story.QuestMan;
        // The guard keeps a replayed give dialog from assigning the quest again.
        if (!questMan.IsAssigned(QuestId.AA1_SolveOctopuzzleOne))
            questMan.AssignQuest(QuestId.AA1_SolveOctopuzzleOne, args.ssr, null);
        StartMinigame();
    }

    private static void StartMinigame()
    {
        MasterMindParams mmParams = ScriptableObject.CreateInstance<MasterMindParams>();
        mmParams.ReportToAPI = false;
        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.AquarieMasterMind,
            "AfterOctopuzzleSpawn",
            GlobalNames.AquarieAbyss,
            true, mmParams);
        Actions.PressedButtonAction(SBA_OctoPuzzle_CanPlayAdvancedPuzzles.OctoPuzzleActionName);
    }

    protected override void DoInit()
    {
        base.DoInit();
        // Started on every init; when the scene parameter is not a MasterMindParams, nothing
        // further happens.
        StartCoroutine(CheckGameResult());
    }

    private IEnumerator CheckGameResult()
    {
        // Polls once per frame until the load screen is gone and actors are started, so dialogs
        // and backpack changes act on a ready scene.
        while (UIController.Instance.IsLoadscreenActive || !GameController.Story.ActorMan.AreActorsStarted)
            yield return null;

        MasterMindParams gameResult = Lornevel.MonoSingleton<GameController>.Instance.GetSceneParam() as MasterMindParams;
        if(gameResult != null)
        {
            if (gameResult.HasWon)
            {
                GameController.Story.DialogMan.StartDialog(DialogNames.AA1_PolpoOctopuzzleOneSucceed);

                StateSaveRequest ssr = new StateSaveRequest();
                Actor harpActor = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Harp);
                harpActor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
                GameController.Story.QuestMan.CompleteCondition(QuestId.AA1_SolveOctopuzzleOne, QuestConditions.AA1_SolveOctopuzzleOne.SolvedPuzzle, ssr);

                // The loader check runs only after the save request executes, so it sees the harp
                // and the completed condition.
                ssr.Execute(request => { Actor.ForceLoaderCheck(); });
            }
            else
            {
                // Subscribed before the dialog starts so its end is not missed.
                Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
                GameController.Story.DialogMan.StartDialog(DialogNames.AA1_PolpoOctopuzzleOneFail);
            }
        }
    }

    private void OnHarpAdded()
    {
        Lornevel.Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA1_PolpoOctopuzzleOneFail)
        {
            // Removed first so a restart does not leave a second subscription; only node 3
            // restarts the minigame.
            Lornevel.Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
            if (args.node == 3)
                StartMinigame();
        }
    }
}
