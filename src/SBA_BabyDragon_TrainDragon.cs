/*
 * Runs the flying-game training for the baby dragon. After its dialog ends, the minigame scene
 * starts with fixed story settings. On DoInit, a coroutine reads the returned
 * DeVliegendeVogelParams. A win plays the success dialog and completes the training condition,
 * then checks the loader once the save request has run. A loss plays the failure dialog, and
 * ending that dialog at node 3 restarts the minigame.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_BabyDragon_TrainDragon : DefaultStoryBehaviour
{
    /// <summary>
    /// Starts the minigame after any dialog this behaviour handles; the args are not inspected.
    /// </summary>
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        StartMinigame();
    }

    private static void StartMinigame()
    {
        // Every story attempt, replays included, gets the same settings: three lives, projectiles
        // on, one easy obstacle, ReportToAPI off and IsStory on.
        DeVliegendeVogelParams deVliegendeVogelParams =
           UnityEngine.ScriptableObject.CreateInstance<DeVliegendeVogelParams>();

        deVliegendeVogelParams.ReportToAPI = false;
        deVliegendeVogelParams.IsStory = true;
        deVliegendeVogelParams.AmountOfLives = 3;
        deVliegendeVogelParams.CanShootProjectiles = true;
        deVliegendeVogelParams.AmountOfEasyObstacles = 1;

        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.AquarieTrainYourDragonCave, "SpeurderDragonSpawn",
            GlobalNames.ClassRoomSceneName, true, deVliegendeVogelParams);
    }

    protected override void DoInit()
    {
        base.DoInit();

        StartCoroutine(CheckGameResult());
    }

    private System.Collections.IEnumerator CheckGameResult()
    {
        // Wait for loading screen to shutdown.
        while (MonoSingleton<UIController>.Instance.IsLoadscreenActive)
            yield return null;

        // # Try to get param which indicates the result of the minigame.
        DeVliegendeVogelParams gameResult =
            MonoSingleton<GameController>.Instance.GetSceneParam() as DeVliegendeVogelParams;

        if (gameResult != null)
        {
            // 4- ASSIGN THE PROPER DIALOG
            if (gameResult.HasWon)
            {   
                GameController.Story.DialogMan.StartDialog(DialogNames.AA3_DraakjeTrainYourDragonSucceed);

                StateSaveRequest request = new StateSaveRequest();
                GameController.Story.QuestMan.CompleteCondition(QuestId.AA3_TrainYourDragon,
                    QuestConditions.AA3_TrainYourDragon.TrainedDragon, request);
                // TrainedDragon runs as the request's callback, so ForceLoaderCheck comes after
                // the condition change.
                request.Execute(TrainedDragon);
            }
            else
            {
                // The handler is subscribed just before the failure dialog starts and removed when
                // that dialog ends, whatever the node, so each loss adds one handler that fires
                // once.
                Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

                GameController.Story.DialogMan.StartDialog(DialogNames.AA3_DraakjeTrainYourDragonFail);
            }
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA3_DraakjeTrainYourDragonFail)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

            const int REPLAY_NODE = 3;

            if (args.node == REPLAY_NODE)
            {
                StartMinigame();
            }
        }
    }

    private void TrainedDragon(StateSaveRequest request)
    {
        Actor.ForceLoaderCheck();
    }
}
