/*
 * Runs the baby-dragon step at the mining spot: using the dragon item launches a flying minigame,
 * and when the scene is entered again with the minigame's parameters, the result picks a success
 * or a fail dialog. The end of that dialog either retries the minigame, releases the busy state,
 * or, on success, removes the dragon from the backpack and completes the quest condition. Busy is
 * set on every init and cleared only on a plain entry or a fail that is not retried.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using System.Collections;

public class SBA_AquamarinesMiningSpot_UseYourDragon : DefaultStoryBehaviour
{
    /// <summary>
    /// Ending the fail dialog at this node restarts the minigame; any other end node releases the
    /// busy state.
    /// </summary>
    private const int failDialogRetryNode = 3;

    protected override void DoInit()
    {
        base.DoInit();
        SetBusy(true);
        StartCoroutine(CheckGameResult());
    }

    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        StartMinigame();
    }

    private void StartMinigame()
    {
        DeVliegendeVogelParams minigameParams = ScriptableObject.CreateInstance<DeVliegendeVogelParams>();
        minigameParams.ReportToAPI = false;
        minigameParams.CanShootProjectiles = true;
        // Story run with three lives and one easy obstacle, not reported to the API; the current
        // scene is passed along with the spawn point used after mining.
        minigameParams.AmountOfLives = 3;
        minigameParams.IsStory = true;
        minigameParams.AmountOfEasyObstacles = 1;
        GameController.Instance.StartGame(GlobalNames.AquarieTrainYourDragonIceCave, "AfterMiningAquamarinesSpawn", GameController.Instance.CurrentScene, true, minigameParams);
    }

    private IEnumerator CheckGameResult()
    {
        // A non-null result means the scene was entered from the minigame; otherwise this is a
        // normal entry and the actor is released at once.
        DeVliegendeVogelParams gameResult = GameController.Instance.GetSceneParam() as DeVliegendeVogelParams;

        if (gameResult != null)
        {
            while(UIController.Instance.IsLoadscreenActive || !GameController.Story.ActorMan.AreActorsStarted )
            {
                yield return null;
            }
            // Subscribed before the dialog starts so its DialogEnded message is not missed; the
            // handler removes it in both branches.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinishedPostMinigame);
            if (gameResult.HasWon)
            {
                GameController.Story.DialogMan.StartDialog(DialogNames.AA4_BabyDragonExtractAquamarines_Success);
            }
            else
            {
                GameController.Story.DialogMan.StartDialog(DialogNames.AA4_BabyDragonExtractAquamarines_Fail);
            }
        }
        else
        {
            SetBusy(false);
        }
    }

    private void OnDialogFinishedPostMinigame(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA4_BabyDragonExtractAquamarines_Fail)
        {
            if (args.node == failDialogRetryNode)
            {
                StartMinigame();
            }
            else
            {
                SetBusy(false);
            }
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinishedPostMinigame);
        }
        else if (args.dialog == DialogNames.AA4_BabyDragonExtractAquamarines_Success)
        {
            MinigameWasAScucces(args.ssr);
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinishedPostMinigame);
        }
    }

    private void MinigameWasAScucces(StateSaveRequest ssr)
    {
        BackPack bp = GameController.Story.BackPack;
        Actor dragonActor = bp.GetFirstActorByObjectId(ActorId.BabyDragonProp);
        bp.Remove(dragonActor.Id, ssr);
        GameController.Story.QuestMan.CompleteCondition(QuestId.AA4_ExtractAquamarinesFromIce, QuestConditions.AA4_ExtractAquamarinesFromIce.Extracted, ssr);
    }
}
