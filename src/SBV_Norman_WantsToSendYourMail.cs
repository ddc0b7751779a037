/*
 * Runs the mail pigeon flow: a click plays an intro dialog, whose end starts the DeKoerendeKoerier
 * minigame with fixed story settings. When the behaviour initializes again, CheckGameResult waits
 * for the actors, reads the minigame result from the scene parameter and toggles the office gate
 * after any played game. On a win it also records the order, plays the win dialog and removes
 * OrderRollerblades, and the end of that dialog forces a loader check.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

internal class SBV_Norman_WantsToSendYourMail : StoryBehaviour
{

    protected override void DoInit()
    {
        Actor.Highlighted = true;
        StartCoroutine(CheckGameResult());
    }

    private static readonly string TriggerIronDoorName = "TriggerIronDoor";
    private static readonly string DirecteursLeverName = "DirecteursLever";
    private static readonly string DirecteursLeverAnim = "DirecteursLever_down";

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.VA4_PostduifNormanKennismaking);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        // Cleared when either dialog this handler listens for ends.
        Actor.Highlighted = false;
        if (args.dialog == DialogNames.VA4_PostduifNormanKennismaking)
        {
            var paras = ScriptableObject.CreateInstance<DeVliegendeVogelParams>();
            
            paras.ReportToAPI = false;
            paras.IsStory = true;
            paras.AmountOfLives = 3;
            paras.CanShootProjectiles = false;
            paras.AmountOfEasyObstacles = 3;
            
            // Passes AfterMinigameSpawn and the current scene together with the settings above.
            MonoSingleton<GameController>.Instance.StartGame(GlobalNames.DeKoerendeKoerier, AfterMinigameSpawn, MonoSingleton<GameController>.Instance.CurrentScene, true, paras);
        }

        if (args.dialog == DialogNames.VA4_PostduifMinigameWon)
        {
            // Re-checks the loader; SBV_Norman_WantsToSendYourMail_Loader stops being active once
            // VA4_PostduifMinigameWon is finished.
            Actor.ForceLoaderCheck();
        }
    }

    private const string AfterMinigameSpawn = "AfterMiniGameNormanSpawn";

    private IEnumerator CheckGameResult()
    {
        
        while(!GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        DeVliegendeVogelParams gameResult = MonoSingleton<GameController>.Instance.GetSceneParam() as DeVliegendeVogelParams;

        // Null whenever the scene parameter is absent or of another type; the gate and win steps
        // are then skipped.
        if (gameResult == null)
        {
            yield break;
        }

        // Runs after a lost game as well as a won one.
        ToggleOfficeGate();
        
        if (!gameResult.HasWon)
        {
            yield break;
        }

        Actions.PressedButtonAction("PlacedOrderNorman");
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.VA4_PostduifMinigameWon);

        var backpack = GameController.Story.BackPack;
        var orderRollblades = backpack.GetFirstActorByObjectId(ActorId.OrderRollerblades);
        if (orderRollblades != null)
        {
            var stateSaveRequest = new StateSaveRequest();
            GameController.Story.BackPack.Remove(orderRollblades.Id, stateSaveRequest);
            stateSaveRequest.Execute();
        }
    }

    private void ToggleOfficeGate()
    {
        // Both objects must exist in the loaded scene; GameObject.Find returns null otherwise, and
        // the following GetComponent call throws.
        var trigger = GameObject.Find(TriggerIronDoorName);
        trigger.GetComponent<LeverTrigger>().ChangeState();
        var lever = GameObject.Find(DirecteursLeverName);
        var anim = lever.GetComponent<Animation>();
        anim.Play(DirecteursLeverAnim);
    }
}
