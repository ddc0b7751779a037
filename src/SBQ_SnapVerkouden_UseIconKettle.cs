/*
 * Starts the Snot Sorter minigame after the player uses an item on Snap. It replaces the
 * item-picked step with a fresh set of minigame parameters and a StartGame call.
 */
using Lornevel.Story;
using Lornevel;

/// <summary>
/// When using kettle, start Snot Sorter Minigame
/// </summary>
public class SBQ_SnapVerkouden_UseIconKettle : DefaultStoryBehaviour
{
    #region Fields
    /// <summary>
    /// Spawn point name that is handed to StartGame.
    /// </summary>
    private static readonly string SpawnName = "AfterMinigameSnapVerkoudenSpawn";
    #endregion

    #region MonoBehaviours
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        var snotSorterParams = UnityEngine.ScriptableObject.CreateInstance<SnotSorterParams>();
        // Every use starts from a not-won, Medium game with 4 per bowl. The values are written
        // into a newly created ScriptableObject each time.
        snotSorterParams.HasWon = false;
        snotSorterParams.Difficulty = SnotSorterDifficulty.Medium;
        snotSorterParams.AmountPerBowl = 4;

        // The spawn name is passed together with the current scene and the parameter object. The
        // base AfterItemPickedActions is not called from here.
        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.GameSnotSorter, SpawnName, MonoSingleton<GameController>.Instance.CurrentScene, true, snotSorterParams);
    }
    #endregion
}
