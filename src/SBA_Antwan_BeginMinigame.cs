/*
 * Antwan's behaviour for the turtle minigame. When the dialog reaches node 23, it starts a
 * minigame scene that returns the player to PlayerSpawnAfterTurtleMinigame in
 * AquarieCosmicMountain. On each init, a coroutine waits for loading to end and then reads the
 * scene parameter. A win plays the success dialog and saves the moved Trinket8 actor together with
 * the quest condition. A loss plays the fail dialog, and ending that dialog at node 3 starts the
 * minigame again.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Antwan_BeginMinigame : DefaultStoryBehaviour
{
    private const int _startMiniGameNode = 23;

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        if (args.node == _startMiniGameNode)
        {
            StartMiniGame();
        }
    }

    static void StartMiniGame()
    {
        GameParams gameParams = ScriptableObject.CreateInstance<LekkendeLeidingParams>();
        gameParams.ReportToAPI = false;
        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.RedDeSchildpadjes, "PlayerSpawnAfterTurtleMinigame", GlobalNames.AquarieCosmicMountain, true, gameParams);
    }

    protected override void DoInit()
    {
        base.DoInit();
        StartCoroutine(CheckGameResult());
    }

    /// <summary>
    /// Started from DoInit. When the scene has no GameParams parameter, the cast gives null and
    /// nothing else happens.
    /// </summary>
    IEnumerator CheckGameResult()
    {
        // Checks once per frame until the load screen is gone and the actors are started, because
        // the branches below start dialogs and look up an actor by state id.
        while(MonoSingleton<UIController>.Instance.IsLoadscreenActive || !GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }
        
        GameParams gameResult = MonoSingleton<GameController>.Instance.GetSceneParam() as GameParams; 

        if(gameResult != null)
        {
            if(gameResult.HasWon)
            {
                GameController.Story.DialogMan.StartDialog(DialogNames.AA5_BabyTurtles_Succeed);
                
                Actor allisa = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.Trinket8);
                allisa.State.SetString("scene", "AquarieAbyss");
                allisa.State.SetString("spawn", "Trinket8Spawn");
                allisa.State.CurrentScene = GlobalNames.AquarieAbyss;
                allisa.ForceInitialize();

                // One request carries both the Trinket8 state and the quest condition, so they are
                // saved together. Actor.ForceLoaderCheck runs only in the callback passed to
                // Execute.
                StateSaveRequest request = new StateSaveRequest();
                request.Add(allisa.State, false);
                GameController.Story.QuestMan.CompleteCondition(QuestId.AA5_GetBabyTurtlesToSea, QuestConditions.AA5_GetBabyTurtlesToSea.GotBabyTurtlesToSea, request);

                request.Execute(savedRequest =>
                {
                    Actor.ForceLoaderCheck();
                });
            }
            else
            {
                // Subscribes before the fail dialog starts. The handler unsubscribes when that
                // dialog ends, so each failed attempt adds exactly one listener.
                Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEndeded);
                GameController.Story.DialogMan.StartDialog(DialogNames.AA5_BabyTurtles_Fail);
            }
        }
    }

    private void OnDialogEndeded(DialogMessageArgs args)
    {
        // Ends of other dialogs are ignored and leave the listener in place. The fail dialog
        // removes it whatever node it ended on, and only node 3 restarts the minigame.
        if(args.dialog == DialogNames.AA5_BabyTurtles_Fail)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEndeded);
            if(args.node == 3)
            {
                StartMiniGame();
            }
        }
    }
}
