/*
 * Story behaviour for Castor that hands out the four-leaf clover quest and then launches a
 * minigame. Clicking in range subscribes to dialog-ended messages and starts the actor's current
 * dialog. When that dialog ends, the handler unsubscribes, assigns the quest, clears the highlight
 * and starts the "Rocks" game with story parameters that lead to the lucky cave scene on success.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Castor_CloverMission : StoryBehaviour {
    private readonly string LuckyCaveMinigameName = "Rocks";
    private readonly string LuckyCaveOutName = "LuckyCaveOut";
    private readonly string MinigameLevel = "Stones";
    private readonly int MinigameTargetScore = 13;
    #region Initilization
    protected override void DoInit() {
        // The highlight stays on until the mission dialog has been finished once.
        Actor.Highlighted = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_TEnCGeeftMissieKlavertjeVier);
    }
    #endregion
    #region ClickInRange
    protected override void OnClickInRange() {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        // Other dialogs that end while this handler is subscribed are ignored, and the listener
        // stays in place.
        if (args.dialog != Actor.CurrentDialog) {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.QuestMan.AssignQuest(QuestId.BA2_CollectFourLeafClover, args.ssr);
        Actor.Highlighted = false;
        // The parameters are a fresh ScriptableObject instance, filled with the level, target
        // score and success scene and spawn before being passed to StartGame.
        var parameters = ScriptableObject.CreateInstance<BlinkendeBlikjesParams>();
        parameters.IsStoryGame = true;
        parameters.Level = MinigameLevel;
        parameters.TargetScore = MinigameTargetScore;
        parameters.SceneOnSucces = "BoomenieLuckyCave";
        parameters.SpawnOnSucces = "BoomenieLuckyCave_navpoint1";

        MonoSingleton<GameController>.Instance.StartGame(LuckyCaveMinigameName, LuckyCaveOutName, MonoSingleton<GameController>.Instance.CurrentScene, true,
                parameters);
    }
    #endregion
}
