/*
 * Drives a spaceship's visuals: exactly one of three crash-state objects, an open or closed door,
 * a highlight on the terminal, and a count of visible vlamboos. Each state change reapplies the A*
 * graph update so that pathfinding follows the newly active geometry.
 */
using Lornevel;
using Pathfinding;
using UnityEngine;

/// <sizecoefficient>0.1</sizecoefficient>
public class ArasSpaceship : MonoBehaviour
{
    public enum CrashState
    {
        Crashed,
        Floating,
        Freed
    }

    public GameObject crashedState;
    public GameObject floatingState;
    public GameObject freedState;
    public GameObject doorOpened;
    public GameObject doorClosed;
    public GameObject terminal;
    public SpaceshipBalloonAnchor[] balloonAnchors;
    public GameObject[] vlamboos;
    public Transform vlambooAnchor;

    public GraphUpdateScene aStarUpdater;

    public void SetState(CrashState state)
    {
        crashedState.SetActive(state == CrashState.Crashed);
        floatingState.SetActive(state == CrashState.Floating);
        freedState.SetActive(state == CrashState.Freed);
        // Reapplies the pathfinding graph after the objects change, so walkable areas match the
        // active state.
        aStarUpdater.Apply();
    }

    public void SetDoor(bool opened)
    {
        doorOpened.SetActive(opened);
        doorClosed.SetActive(!opened);
    }

    public void ToggleTerimnalHighlight(bool show)
    {
        ActorHighlight highlight = terminal.GetComponent<ActorHighlight>();
        // The highlight component is added on first use; later calls only toggle it.
        if (highlight == null)
            highlight = terminal.AddComponent<ActorHighlight>();
        highlight.enabled = show;
    }

    public void TerminalClicked()
    {
        // Forwards the click to every component on this object that has an OnTerminalClicked
        // method.
        SendMessage("OnTerminalClicked");
    }

    public void ShowVlamboos(int visibleCount)
    {
        int totCount = vlamboos.Length;
        for (int i = 0; i < totCount; i++)
        {
            // The first visibleCount entries show; a count above the array length shows them all.
            vlamboos[i].SetActive(i < visibleCount);
        }
    }
}
