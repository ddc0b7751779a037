/*
 * Runs the save-the-Fopstaartjes minigame for the puffin. Certain dialog endings start the
 * minigame scene. On DoInit, a coroutine reads the minigame result and starts the success or
 * failure dialog. From the failure dialog the player can restart the minigame. The end of the
 * success dialog plays a cutscene, and the cutscene's end completes the quest condition, rechecks
 * this actor's loader and reinitializes the three Fopstaartje actors. The DialogEnded listener
 * lives from Awake to OnDestroy.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_AtlanticPuffinPebbels_GiveQuestSaveFopStaartje : DefaultStoryBehaviour
{
    /// <summary>
    /// Compared with args.node when the quest-giving dialog ends; only an ending at this node
    /// starts the minigame.
    /// </summary>
    private const int _startMinigameNode = 11;
    /// <summary>
    /// The same test for the failure dialog: ending at this node replays the minigame, and other
    /// endings do nothing.
    /// </summary>
    private const int _restartMinigameNode = 2;

    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if ((args.dialog == DialogNames.AA3_AtlanticPuffinGivesQuestSaveFopstaartjes 
                && args.node == _startMinigameNode) 
            || (args.dialog == DialogNames.AA3_PoppyPuffinSavesFopstaartjesFail 
                && args.node == _restartMinigameNode))
        {
            StartMiniGame();
        }
        else if (args.dialog == DialogNames.AA3_PoppyPuffinSavesFopstaartjesSuceed)
        {
            CutscenePanelParams cutsceneParams = new CutscenePanelParams
            {
                AssetBundleName = GlobalNames.AA3PullFopstaartjesAshore
            };

            // Start cutscene.
            UIController.StartCutscene(cutsceneParams, OnCutSceneEndedActions);
        }
    }

    private void OnCutSceneEndedActions(IPanelController obj)
    {
        // Complete quest condition.
        StateSaveRequest request = new StateSaveRequest();
        // The request is executed before ForceLoaderCheck, so the loader check runs after the
        // condition change the request carries.
        GameController.Story.QuestMan.CompleteCondition(QuestId.AA3_SaveFopstaartjes, 
                QuestConditions.AA3_SaveFopstaartjes.SavedMeercats, request);
        request.Execute();
        Actor.ForceLoaderCheck();

        // Each Fopstaartje actor is looked up by its state id and reinitialized after the
        // condition change.
        GameController.Story.ActorMan
            .GetActorByStateId(InstanceIds.FopstaartjeOne).ForceInitialize();
        GameController.Story.ActorMan
            .GetActorByStateId(InstanceIds.FopstaartjeTwo).ForceInitialize();
        GameController.Story.ActorMan
            .GetActorByStateId(InstanceIds.FopstaartjeThree).ForceInitialize();
    }

    private void StartMiniGame()
    {
        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.AquarieRiskyRescue,
            GlobalNames.PlayerSpawnAfterPuffinMinigame,
            GlobalNames.AquarieCosmicMountain,
            true);
    }

    protected override void DoInit()
    {
        base.DoInit();

        // Each DoInit starts a result check, which waits until the load screen is gone and the
        // actors have started before reading the scene param.
        StartCoroutine(CheckGameResult());
    }

    private System.Collections.IEnumerator CheckGameResult()
    {   
        // Wait for loading screen to shutdown.
        while (MonoSingleton<UIController>.Instance.IsLoadscreenActive ||
            !GameController.Story.ActorMan.AreActorsStarted)
            yield return null;
        
        // # Try to get param which indicates the result of the minigame.
        GameParams gameResult = MonoSingleton<GameController>.Instance.GetSceneParam() as GameParams;
        // The as-cast yields null when there is no scene param or it is not a GameParams, and then
        // no dialog is started.
        if (gameResult != null)
        {
            // 4- ASSIGN THE PROPER DIALOG
            if (gameResult.HasWon)
            {
                GameController.Story.DialogMan.StartDialog(DialogNames.AA3_PoppyPuffinSavesFopstaartjesSuceed);
            }
            else
            {   
                GameController.Story.DialogMan.StartDialog(DialogNames.AA3_PoppyPuffinSavesFopstaartjesFail);
            }
        }
    }
}
