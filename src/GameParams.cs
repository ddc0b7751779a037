/**\addtogroup ScriptableObjects
 * @{
 */
using UnityEngine;

/**
 * @brief Basic parameter set for games, allows for simple setting of variables
 */
[CreateAssetMenu(menuName = "Minigame Params/Basic Game Params")]
public class GameParams : ScriptableObject
{
    /// <summary>
    /// Serialized so the flag is kept in the asset; the other properties are auto-properties and
    /// are not serialized, so they only live for the running session.
    /// </summary>
    [SerializeField]
	private bool _reportToAPI;

	/**
	 * Property that determines whether the score is reported back indirectly via the Launcher (see: LauncherController) to the API
	 * 
	 * When in Dev-mode (GameController.devMode) or the Editor, this parameter is obsolete.
	 */
	public bool ReportToAPI
	{
		get { return _reportToAPI; }
		set { _reportToAPI = value; }
	}

    /**
     * Contains the score of the player.
     * 
     * <c>GameController</c> collects this value after the game ends <c>GameController.SendToLauncher()</c>
     */
    public int Score
    {
        // Plain auto-property, so it starts at zero on each load of the asset and is not saved
        // with it.
        get;
        set;
    }

    /**
     * Contains whether the player e.g. reached a certain Score.
     *
     * Property is collected at the end of the game by the <c>GameController</c>
     */
    public bool HasWon
    {
        get;
        set;
    }
    
    /**
     * Contains the previous highscore of the player when starting the game. This will enable short-circuit evaluation to determine if a new highscore was reached.
     *
     * <c>GameController</c> sets this value before starting the game <c>GameController.StartGame()</c>
     */
    public int PreviousHighscore
    {
        // Not serialized either; whatever sets it must do so before the game reads it each
        // session.
        get;
        set;
    }

    /**
     * Contains the name of the game that is run this session.
     *
     * The <c>GameController</c> sets this value at the start of the game
     */
    public string GameName
    {
        get;
        set;
    }
}

/**
 * @}
 */
