/*
 * Walks the player to a dance position and, two seconds later, puts them in the reverse rain dance
 * state for ten seconds. Activate arms the spot. LetPlayerDance ignores calls until the spot is
 * armed or while a dance is running, and each dance disarms it. When the dance state calls back,
 * the optional action from SetSettings runs and the spot stops being busy.
 */
using System.Collections;
using UnityEngine;
using Lornevel;

public class DancingSpot : MonoBehaviour
{
    private const float timeToWalkToPosition = 2;
    private const float timeToDance = 10;

    public Transform DanceSpotPosition;

    private bool _busy, _active;

    private System.Action _afterDanceActionsAction;

    private bool _canStop = true;

    public void SetSettings(bool canStopDance, System.Action afterDanceAction = null)
    {
        _canStop = canStopDance;
        _afterDanceActionsAction = afterDanceAction;
    }

    public void Activate()
    {
        _active = true;
    }

    public void LetPlayerDance()
    {
        if (_busy || !_active) { return; }
        StartCoroutine(DoLetPlayerDance());
    }

    private IEnumerator DoLetPlayerDance()
    {
        _busy = true;
        _active = false;

        var player = GameController.Instance.PlayerController;

        // Without a DanceSpotPosition the player's current position is used, so the player dances
        // where they stand.
        var danceSpotPosition = player.transform.position;
        if (DanceSpotPosition == null)
        {
            Debug.LogWarning("There is no position to dance on");
        }
        else
        {
            danceSpotPosition = DanceSpotPosition.transform.position;
        }

        player.Suspend();
        player.WalkTo(danceSpotPosition);

        yield return new WaitForSeconds(timeToWalkToPosition);
        player.Resume();
        player.SetState(PlayerStates.ReverseRainDance, new ReverseRainDanceStateParameters(timeToDance, _canStop, OnDanceFinished));
    }

    private void OnDanceFinished()
    {
        if (_afterDanceActionsAction != null) { _afterDanceActionsAction(); }
        _busy = false;
    }
}
