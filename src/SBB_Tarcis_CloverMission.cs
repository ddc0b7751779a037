/*
 * A click in range starts the actor's current dialog and registers a listener for dialog ends.
 * When that dialog ends, the listener removes itself, assigns the four-leaf clover quest, clears
 * the highlight and launches the rocks minigame with story parameters. Endings of other dialogs
 * are ignored and leave the listener registered.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// This SBB scripts asks GameController to start a dialog when clicked upon
/// This scripts also asks GameController to start the minigame at the end of the
/// dialog
/// </summary>
public class SBB_Tarcis_CloverMission : StoryBehaviour
{
    /// <summary>
    /// The minigame name and the exit name go straight to StartGame, while the level and target
    /// score travel inside the params object.
    /// </summary>
    readonly string LuckyCaveMinigameName = "Rocks";
    readonly string LuckyCaveOutName = "LuckyCaveOut";

    readonly string MinigameLevel = "Stones";
    readonly int MinigameTargetScore = 13;

    protected override void DoInit()
    {
        // The highlight shows only until the mission dialog has been finished once.
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_TEnCGeeftMissieKlavertjeVier);
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog != Actor.CurrentDialog)
            return;

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        // The quest is assigned with the dialog's save request before the minigame is launched.
        GameController.Story.QuestMan.AssignQuest(QuestId.BA2_CollectFourLeafClover, args.ssr);

        Actor.Highlighted = false;

        // In the params, success leads to the lucky cave scene at its first navpoint, and 13 is
        // the target score for the Stones level.
        BlinkendeBlikjesParams bbparams = ScriptableObject.CreateInstance<BlinkendeBlikjesParams>();

        bbparams.IsStoryGame = true;
        bbparams.Level = MinigameLevel;
        bbparams.TargetScore = MinigameTargetScore;
        bbparams.SceneOnSucces = "BoomenieLuckyCave";
        bbparams.SpawnOnSucces = "BoomenieLuckyCave_navpoint1";

        // The controller's current scene is passed along with the minigame and exit names.
        MonoSingleton<GameController>.Instance.StartGame(LuckyCaveMinigameName, LuckyCaveOutName, MonoSingleton<GameController>.Instance.CurrentScene, 
            true, bbparams);
    }
}
