using Pathfinding;
using UnityEngine;

/// <summary>
/// A movement that uses navigation on the terrain.
/// </summary>
public abstract class TT_TerrainMovement : TT_BaseMovement {

    #region Delegates

    /// <summary>
    /// The method to call when the path is done.
    /// </summary>
    public delegate void OnPathCompleted();

    #endregion

    #region Private fields

    /// <summary>
    /// The Seeker will provide a path from the current position to another position.
    /// </summary>
    private Seeker _seeker = null;

    /// <summary>
    /// The callback to call when the path is done.
    /// </summary>
    private OnPathCompleted _callback = null;

    #endregion

    #region Properties

    /// <summary>
    /// Get the current path the behaviour is following.
    /// </summary>
    /// <value>The current path.</value>
    public Path CurrentPath { get; private set; }

    /// <summary>
    /// Returns what the current index in the path is being walked on.
    /// </summary>
    public int CurrentIndexOnPath { get; private set; }

    /// <summary>
    /// Returns if and only if the behaviour is currently seeking a path.
    /// </summary>
    public bool IsSeekingPath { get; private set; }

    /// <summary>
    /// Gets if and only if the behaviour has currently a valid path.
    /// </summary>
    public bool HasPathToTarget {
        get {
            // Set only once the seeker's callback arrives, so it stays false while IsSeekingPath
            // is true.
            return CurrentPath != null;
        }
    }

    #endregion

    #region Unity events

    protected override void Awake() {
        base.Awake();
        _seeker = GetComponent<Seeker>();
    }

    #endregion

    /// <summary>
    /// Seeks a path to the given target.
    /// </summary>
    /// <param name="target">The target to get a path to.</param>
    public override void SeekPathTo(Vector3 target) {
        // Requests made while a search is pending are dropped, not queued, so a rapidly changing
        // target only counts once the last search has finished.
        if (!IsSeekingPath) {
            IsSeekingPath = true;
            _seeker.StartPath(transform.position, target, OnPathFound);
        }
    }

    /// <summary>
    /// Seeks a path to the given target and calls a callback when it's reached.
    /// </summary>
    /// <param name="target">The target to get a path to.</param>
    /// <param name="callback">The callback to call when the path is done.</param>
    public void SeekPathTo(Vector3 target, OnPathCompleted callback) {
        // The callback is replaced even if the path request is dropped because a search is already
        // running.
        _callback = callback;
        SeekPathTo(target);
    }

    /// <summary>
    /// Clears the current path the movement is trying to move on.
    /// </summary>
    public void ClearPath() {
        CurrentPath = null;
        ClearTarget();
        // The callback is dropped without being called, so clearing the path cancels the
        // completion notice.
        _callback = null;
    }

    #region Events

    /// <summary>
    /// Method that gets called when a path has been found.
    /// </summary>
    /// <param name="p">P.</param>
    private void OnPathFound(Path p) {
        CurrentPath = p;
        // Index 0 is where the character started, so walking begins at the second node.
        CurrentIndexOnPath = 1;
        GoToCurrentIndexOnPath();
        IsSeekingPath = false;
    }

    #endregion

    /// <summary>
    /// Go to the location in the path that's currently in use.
    /// </summary>
    private void GoToCurrentIndexOnPath() {
        // For a path with one node or none, Target stays unchanged, which is the invalid target
        // after ClearPath.
        if (CurrentPath.vectorPath.Count > 0 && CurrentPath.vectorPath.Count > CurrentIndexOnPath) {
            Target = CurrentPath.vectorPath[CurrentIndexOnPath];
        }
        // Facing is always on the current node.
        LookTarget = Target;
    }

    /// <summary>
    /// Gets called when the character is moving and has reached the target.
    /// </summary>
    protected override void OnInRange() {
        if (CurrentPath != null) {
            CurrentIndexOnPath++;
            // Past the last node, ClearPath runs before the callback, so the callback may start a
            // new path without losing it.
            if (CurrentIndexOnPath >= CurrentPath.vectorPath.Count) {
                OnPathCompleted callback = _callback;
                ClearPath();
                if (callback != null) {
                    callback();
                }
            } else {
                GoToCurrentIndexOnPath();
            }
        }
    }
}
