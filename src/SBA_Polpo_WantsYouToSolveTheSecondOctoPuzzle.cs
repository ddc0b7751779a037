/*
 * Drives the second octopus puzzle. After the click dialog it launches a MasterMind minigame, and
 * when init finds MasterMindParams as the scene parameter it reads the result. A win plays the
 * success dialog, then completes two quest conditions and adds the key actor to the backpack in
 * one batched StateSaveRequest. A loss plays the fail dialog, and ending that dialog at the retry
 * node launches the minigame again. The DialogEnded listener is added only after a result is
 * found, and it is removed on disable.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Polpo_WantsYouToSolveTheSecondOctoPuzzle : DefaultStoryBehaviour
{
    /// <summary>
    /// Node at which the fail dialog must end to trigger a retry. Ending the fail dialog at any
    /// other node leaves the player in the abyss without a new game.
    /// </summary>
    private const int failDialogRetryNode = 5;

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        StartMinigame();
    }

    private void StartMinigame()
    {
        // Each launch creates new parameters with ReportToAPI switched off. This same object type
        // is what CheckGameResult later expects back from GetSceneParam.
        MasterMindParams parameters = ScriptableObject.CreateInstance<MasterMindParams>();
        parameters.ReportToAPI = false;
        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.AquarieMasterMind, "AfterOctopuzzleSpawn", GlobalNames.AquarieAbyss, true, parameters);
        // Records the octopuzzle button action under the name owned by
        // SBA_OctoPuzzle_CanPlayAdvancedPuzzles.
        Actions.PressedButtonAction(SBA_OctoPuzzle_CanPlayAdvancedPuzzles.OctoPuzzleActionName);
    }

    protected override void DoInit()
    {
        base.DoInit();
        // The coroutine starts on every init, but it acts only when the current scene parameter is
        // a MasterMindParams; otherwise the cast yields null and nothing runs.
        StartCoroutine(CheckGameResult());
    }

    private void OnDisable()
    {
        // Removes the retry handler added in CheckGameResult, so a disabled behaviour cannot
        // restart the minigame from a later fail dialog.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinishedPostMinigame);
    }

    private IEnumerator CheckGameResult()
    {
        MasterMindParams gameResult = MonoSingleton<GameController>.Instance.GetSceneParam() as MasterMindParams;
        if (gameResult != null)
        {
            // Polls once per frame until the load screen has closed and the actors have started.
            // This way the dialogs and the key actor lookup run against a ready scene.
            while (MonoSingleton<UIController>.Instance.IsLoadscreenActive || !GameController.Story.ActorMan.AreActorsStarted)
            {
                yield return null;
            }

            // Subscribes before either result dialog starts so that its end is seen. Only the fail
            // dialog at the retry node acts on it.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinishedPostMinigame);

            if (gameResult.HasWon)
            {
                Actor.Highlighted = false;
                GameController.Story.DialogMan.StartDialog(DialogNames.AA2_PolpoOctopuzzleTwoSucceed);
                // One request collects both quest conditions and the backpack add.
                // ForceLoaderCheck runs before Execute is called on the batch.
                StateSaveRequest stateRequest = new StateSaveRequest();
                GameController.Story.QuestMan.CompleteCondition(QuestId.AA2_FindKeySpybond, QuestConditions.AA2_FindKeySpybond.FoundKey, stateRequest);
                GameController.Story.QuestMan.CompleteCondition(QuestId.AA2_SolveOctopuzzleTwo, QuestConditions.AA2_SolveOctoPuzzleTwo.SolvedPuzzle, stateRequest);
                ActorManager aMan = GameController.Story.ActorMan;
                Actor spybondKey = aMan.GetActorByStateId(InstanceIds.KeySpybond);
                spybondKey.AddToBackPack(stateRequest, AddToBackpackAcquireOption.WhenNew);
                Actor.ForceLoaderCheck();
                stateRequest.Execute();
            }
            else
            {
                GameController.Story.DialogMan.StartDialog(DialogNames.AA2_PolpoOctopuzzleTwoFail);
            }
        }
    }

    private void OnDialogFinishedPostMinigame(DialogMessageArgs args)
    {
        // Example: the fail dialog ending at node 5 relaunches the minigame, while the success
        // dialog ending at any node is ignored.
        if (args.dialog == DialogNames.AA2_PolpoOctopuzzleTwoFail && args.node == failDialogRetryNode)
        {
            StartMinigame();
        }
    }
}
