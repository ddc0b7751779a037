/*
 * Clicking the signboard starts the LekkendeLeiding minigame in LekkendeLeiding mode with API
 * reporting off. The player is sent back to the EndOfMinigameSpawn point in the current scene
 * afterwards.
 */
using Lornevel;
using UnityEngine;
using UnityEngine.EventSystems;

public class ApenSalonSignboardBehaviour : MonoBehaviour, IPointerClickHandler
{
    private readonly string endOfMinigameSpawnName = "EndOfMinigameSpawn";

    private void OnClick()
    {
        // Clicks do nothing while no player exists.
        if (!MonoSingleton<GameController>.Instance.HasPlayer)
            return;

        var lekkendeLeidingParams = ScriptableObject.CreateInstance<LekkendeLeidingParams>();
        lekkendeLeidingParams.GameMode = LekkendeLeidingMode.LekkendeLeiding;
        lekkendeLeidingParams.ReportToAPI = false;
        MonoSingleton<GameController>.Instance.StartGame("LekkendeLeiding", endOfMinigameSpawnName, MonoSingleton<GameController>.Instance.CurrentScene, true, lekkendeLeidingParams);
    }

    /// <summary>
    /// Called when the input is pressed.
    /// </summary>
    /// <param name="eventData">The event data.</param>
    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        // Marks the pointer event as handled once the game has been requested.
        eventData.Use();
    }
}
