/*
 * Makes the octopuzzle actor a highlighted entry point to the advanced MasterMind minigame. A
 * click in range starts the game at most once, guarded by _busy, with doubles allowed and skill
 * reporting off. Starting the game also records a pressed-button action. Before the game starts,
 * ForceTutorialIfNeeded checks the player's help-seen flag.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBA_OctoPuzzle_CanPlayAdvancedPuzzles : StoryBehaviour
{
    public static readonly string OctoPuzzleActionName = "playedoctopuzzle";
    /// <summary>
    /// Nothing here sets this back to false, so every click after the first is ignored for as long
    /// as this component exists.
    /// </summary>
    private bool _busy = false;

    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        if (!_busy)
        {
            _busy = true;
            StartMinigame();
        }
    }

    /// <summary>
    /// Start the MasterMind minigame.
    /// The game params are set up for the advanced level and GameController.StartGame is called
    /// </summary>
    private void StartMinigame()
    {
        MasterMindParams gp = ScriptableObject.CreateInstance<MasterMindParams>();
        gp.ReportToAPI = false; //no changes to the skilllevel
        gp.DoublesAreAllowed = true;

        ForceTutorialIfNeeded();

        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.AquarieMasterMind, "AfterOctopuzzleSpawn", GlobalNames.AquarieAbyss, true, gp);
        Actions.PressedButtonAction(OctoPuzzleActionName);
    }

    private void ForceTutorialIfNeeded()
    {
        const string seenHelpMasterMindState = "SeenHelp_MasterMind";
        var playerState = GameController.Story.PlayerState;
        if (!playerState.GetBool(seenHelpMasterMindState))
        {
            // Runs only while the story's player state lacks the flag; the flag is then set and
            // saved, so this block runs once per player state.
            PlayerPrefs.SetInt(seenHelpMasterMindState, 0);
            playerState.SetBool(seenHelpMasterMindState, true);
            StateSaveRequest.SaveState(playerState);
        }
    }
}
