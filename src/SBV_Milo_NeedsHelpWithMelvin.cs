/*
 * Runs Milo's Melvin-search minigame loop. Clicking him plays the mission dialog; when it ends,
 * VA2_SearchMelvin is assigned if needed and the SavingMoleMelvin game starts. Returning from a
 * won game plays the win dialog and completes the search condition; the win dialog's end makes
 * Milo recheck his loader, and the save callback does the same for Melvin.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Milo_NeedsHelpWithMelvin : StoryBehaviour
{
    /// <summary>
    /// Spawn point name passed to StartGame for the return from the minigame.
    /// </summary>
    private static readonly string AfterMinigameSpawn = "AfterMiniGameSpawnMilo";

    protected override void DoInit()
    {
        Actor.Highlighted = true;
        StartCoroutine(CheckGameResult());
    }
    
    protected override void OnClickInRange()
    {
        // Each click adds a listener, which is removed only when one of the two handled dialogs
        // ends.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.VA2_MiloGeeftMissieMelvin);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.VA2_MiloGeeftMissieMelvin)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            Actor.Highlighted = false;
            
            // start minigame
            if (!GameController.Story.QuestMan.IsAssigned(QuestId.VA2_SearchMelvin))
            {
                GameController.Story.QuestMan.AssignQuest(QuestId.VA2_SearchMelvin,args.ssr, null);
            }
            GameParams parameters = ScriptableObject.CreateInstance<LekkendeLeidingParams>();
            parameters.ReportToAPI = false;
            MonoSingleton<GameController>.Instance.StartGame(GlobalNames.SavingMoleMelvin, AfterMinigameSpawn, MonoSingleton<GameController>.Instance.CurrentScene, true, parameters);   
        }
        if (args.dialog == DialogNames.VA2_MiloMinigameWon)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            Actor.Highlighted = false;
            Actor.ForceLoaderCheck();
        }
    }

    private IEnumerator CheckGameResult()
    {
        // Polls once per frame until ActorMan reports that actors have started, and only then
        // reads the scene parameter.
        while (!GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        var gameResult = MonoSingleton<GameController>.Instance.GetSceneParam() as GameParams;
        if (gameResult == null || gameResult.GameName != GlobalNames.SavingMoleMelvin)
        {
            // no minigame to parse, quitting
            yield break;
        }

        if (!gameResult.HasWon)
        {
            // A loss only plays the not-won dialog and adds no listener, so Milo stays highlighted
            // from DoInit and can be clicked again.
            GameController.Story.DialogMan.StartDialog(DialogNames.VA2_MiloMinigameNotWon);
        }
        else
        {
            Actor.Highlighted = false;
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            GameController.Story.DialogMan.StartDialog(DialogNames.VA2_MiloMinigameWon);

            StateSaveRequest ssr = new StateSaveRequest();
            GameController.Story.QuestMan.CompleteCondition(QuestId.VA2_SearchMelvin, QuestConditions.VA2_SearchMelvin.Melvin, ssr);
            // The Melvin actor's loader check runs in the save callback, after the condition has
            // been saved; if no Melvin actor is found, it is skipped.
            ssr.Execute(result =>
            {
                var actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Melvin);
                if (actor != null)
                {
                    actor.ForceLoaderCheck();
                }
            });
        }
    }
}
