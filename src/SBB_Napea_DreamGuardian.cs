/*
 * Napea's dream-guardian behaviour. Clicking plays her dialog, which launches the catch-dreams
 * minigame. On returning to the scene with a won result, it plays the minigame-won dialog and
 * completes the GotDream condition. When that dialog ends, a button action fires and a loader
 * check is forced.
 */
using UnityEngine;
using System.Collections;
using Lornevel;
using Lornevel.Story;

public class SBB_Napea_DreamGuardian : StoryBehaviour
{
    private static readonly string SpawnName = "AfterMinigameSpawn";

    protected override void DoInit()
    {
        Actor.Highlighted = true;
        StartCoroutine(CheckGameResult());
    }

    private IEnumerator CheckGameResult()
    {
        // Waits frame by frame until the actor manager reports all actors started before reading
        // the scene parameter.
        while (!GameController.Story.ActorMan.AreActorsStarted)
            yield return null;

        GameParams gameResult = GameController.Instance.GetSceneParam() as GameParams;

        // A missing or non-GameParams parameter, or a lost game, ends the coroutine with nothing
        // changed.
        if (gameResult == null || !gameResult.HasWon)
            yield break;

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(DialogNames.BA1_IndienMinigameWon);

        // Uses its own save request and executes it immediately, rather than one passed in from a
        // message.
        StateSaveRequest req = new StateSaveRequest();
        GameController.Story.QuestMan.CompleteCondition(QuestId.BA1_SearchDreamTomte, QuestConditions.BA1_SearchDreamTomte.GotDream, req);
        req.Execute();
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Any ended dialog, not only hers, removes the listener and clears the highlight before
        // the name checks below.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, new Callback<DialogMessageArgs>(OnDialogFinished));
        Actor.Highlighted = false;

        // Passes the after-minigame spawn and the current scene to StartGame.
        if (args.dialog == Actor.CurrentDialog)
            GameController.Instance.StartGame(GlobalNames.GameCatchDreams, SpawnName, GameController.Instance.CurrentScene, true);
		
		// ForceLoaderCheck then lets the loader see IndienMinigameWon as finished and move her to
		// the oneliner spawn.
		if (args.dialog == DialogNames.BA1_IndienMinigameWon)
        {
            Actions.PressedButtonAction("Dream");
            Actor.ForceLoaderCheck();
        }
    }
}
