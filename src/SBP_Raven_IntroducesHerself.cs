/*
 * After Raven's intro dialog, plays the attack cutscene once, tracked by a bool in the actor
 * state. When that cutscene ends, it sets and saves the flag, then starts the first time thief
 * battle minigame with API reporting off, passing the current scene. The cutscene-ended listener
 * is added just before the cutscene starts and removed only when the matching cutscene name
 * arrives.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_Raven_IntroducesHerself : DefaultStoryBehaviour
{
    /// <summary>
    /// Key of the bool in the actor state; it stays unset until the cutscene has ended.
    /// </summary>
    private static readonly string PlayedTimeThiefOneCutsceneState = "hasplayedtimethiefonecutscene";

    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        if (!Actor.State.GetBool(PlayedTimeThiefOneCutsceneState))
        {
            Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
            var cutsceneParams = new CutscenePanelParams()
            {
                AssetBundleName = GlobalNames.PA2cutscene_AttackTimeThiefOneCutscene,
            };
            UIController.StartCutscene(cutsceneParams);
        }
        // The base actions run whether or not the cutscene was started.
        base.AfterDialogActions(args);
    }


    private void OnCutsceneEnded(string cutscene)
    {
        if (cutscene == GlobalNames.PA2cutscene_AttackTimeThiefOneCutscene)
        {
            // Unsubscribing first means later cutscene-ended messages cannot start the battle
            // again.
            Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);

            // The flag is saved before the battle starts, so a later intro dialog skips the
            // cutscene.
            Actor.State.SetBool(PlayedTimeThiefOneCutsceneState, true);
            StateSaveRequest.SaveState(Actor.State);

            var timeThiefParameters = ScriptableObject.CreateInstance<TT_Params>();
            timeThiefParameters.ReportToAPI = false;
            MonoSingleton<GameController>.Instance.StartGame(GlobalNames.TimeThiefBattle1, "PlayerMinigameSpawn", MonoSingleton<GameController>.Instance.CurrentScene, true, timeThiefParameters);
        }
    }
}
