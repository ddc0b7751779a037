/*
 * Scores an obstacle the player flies past and places its optional pickup. Awake gathers the
 * breakable children, lets the subclass fill _gapsForPickups through CalculateHeightRange, and
 * hides the pickup. PrepareObstacle has to run before each use: it clears the pass flag, randomly
 * mirrors the obstacle, shows the pickup outside story mode, refreshes visuals and repairs the
 * breakables. OnTriggerExit2D and PickupTaken share _playerPassed, so the point for passing is
 * awarded once per preparation, whichever happens first.
 */
using System.Collections.Generic;
using Lornevel;
using UnityEngine;

public abstract class DeVliegendeVogelBaseObstacle : MonoBehaviour
{
    private static readonly int scoreForPassing = 1;
    private static readonly int scoreForPickingUpPickup = 2;

	public DeVliegendeVogelPickup pickup;
    public DeVliegendeVogelController controller;
    public Transform top;
    public Transform bottom;
    public Transform locationForScore;
    public Transform mirrorTransform;

    private bool _playerPassed;

    private DeVliegendeVogelBreakable[] _breakables;

    /// <summary>
    /// Gaps hold Transforms, so Middle and VerticalDistance use their current world positions,
    /// including after mirroring.
    /// </summary>
    protected List<Gap> _gapsForPickups = new List<Gap>();

    private void Awake()
    {
        _breakables = GetComponentsInChildren<DeVliegendeVogelBreakable>();

        CalculateHeightRange();

        if (pickup != null)
        {
            // The pickup is hidden until PrepareObstacle shows it; story mode never shows it.
            pickup.Parent = this;
            pickup.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs once from Awake; implementations add the candidate gaps for the pickup to
    /// _gapsForPickups.
    /// </summary>
    protected abstract void CalculateHeightRange();

    public void PrepareObstacle()
    {
        _playerPassed = false;
        float scale = 1;

        // Mirrors the obstacle horizontally half of the time.
        if (Random.Range(0, 2) == 0)
        {
            scale = -1;
        }

        mirrorTransform.localScale = new Vector3(scale, 1, 1);

        if (!controller.IsStory)
        {
            if (pickup != null)
            {
                ShowPickup();
            }
        }
        // Sent after mirroring and showing the pickup, so this object and all its children update
        // against the new state.
        BroadcastMessage("UpdateVisual", SendMessageOptions.DontRequireReceiver);

        for (int i = 0, length = _breakables.Length; i < length; i++)
        {
            _breakables[i].Repair();
        }
    }

    public void PickupTaken()
    {
        Messenger.Broadcast(DeVliegendeVogelMessages.ItemPickedUp);



        // Taking the pickup before passing also counts as passing, so the pass point is given only
        // once.
        if (_playerPassed)
        {
            controller.AddScore(scoreForPickingUpPickup, locationForScore.position.x);
        }
        else
        {
            // Taking the pickup first gives 2 + 1 = 3 points and a later exit adds nothing;
            // passing first gives 1, then the pickup adds 2.
            controller.AddScore(scoreForPickingUpPickup + scoreForPassing, locationForScore.position.x);
            Messenger.Broadcast(DeVliegendeVogelMessages.ObstaclePassed);
            _playerPassed = true;
        }
    }

    /// <summary>
    /// Needs at least one gap from CalculateHeightRange.
    /// </summary>
    private void ShowPickup()
    {
        Gap narrowest = _gapsForPickups[0];

        for (int i = 1; i < _gapsForPickups.Count; i++)
        {
            // Keeps the gap with the smallest vertical distance.
            if (narrowest.VerticalDistance > _gapsForPickups[i].VerticalDistance)
            {
                narrowest = _gapsForPickups[i];
            }
        }

        pickup.gameObject.SetActive(true);
        pickup.transform.position = narrowest.Middle;
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        DeVliegendeVogelPlayer player = other.GetComponent<DeVliegendeVogelPlayer>();
        // Only counts while the player is in control, and only once per PrepareObstacle.
        if (player != null && player.PlayerIsInControl && !_playerPassed)
        {
            Messenger.Broadcast(DeVliegendeVogelMessages.ObstaclePassed);
            _playerPassed = true;
            controller.AddScore(scoreForPassing, locationForScore.position.x);
        }
    }

    protected struct Gap
    {
        public Transform Top;
        public Transform Bottom;

        public Gap(Transform top, Transform bottom)
        {
            Top = top;
            Bottom = bottom;
        }

        public Vector3 Middle
        {
            // World-space midpoint between the two ends. Example: top at y 3 and bottom at y -1
            // give a middle y of 1 and a VerticalDistance of 4.
            get { return (Top.position + Bottom.position) * 0.5f; }
        }

        public float VerticalDistance
        {
            get { return Mathf.Abs(Top.position.y - Bottom.position.y); }
        }
    }
}
