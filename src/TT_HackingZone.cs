/*
 * Tracks which TT_Companion objects are within a flat radius of the zone and, while any are,
 * shrinks that radius and the zone's scale over time. Update refreshes the in-range list every
 * frame. The first target entering starts the shrink coroutine, and an empty list stops it,
 * restores the starting radius and hides the renderer. The companion list is gathered at Awake and
 * rebuilt whenever the time-thief-hacked message arrives.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Renderer))]
public class TT_HackingZone : MonoBehaviour
{
    public TT_Hero character;
    
    /// <summary>
    /// _hackingTargets holds every companion found. _hackingTargetsInRange is the subset inside
    /// _hackingRange, kept free of duplicates by the Contains checks.
    /// </summary>
    private readonly List<TT_Companion> _hackingTargets = new List<TT_Companion>();
    private readonly List<TT_Companion> _hackingTargetsInRange = new List<TT_Companion>();
    private readonly float _startHackingRange = 4.85f;
    private readonly float _minimumHackingRange = 2f;
    private float _hackingTime = 5f;
    /// <summary>
    /// Local scale at the starting range; the scale stays proportional to the range.
    /// </summary>
    private readonly float _defaultLocalScale = 10f;
    private float _hackingRange;
    private Renderer _visual;
    private Coroutine _shrinkingRoutine;

    public bool HasTargetsInRange { get { return _hackingTargetsInRange.Count > 0; } }

    private void Awake()
    {
        _hackingRange = _startHackingRange;
        _visual = GetComponent<Renderer>();
        FindHackingTargets();
        // Paired with the RemoveListener in OnDestroy.
        Lornevel.Messenger.AddListener(TT_Messages.TimethiefHackedMessage, OnTimeThiefHacked);
    }

    private void Update()
    {
        UpdateTargetsInRange();
    }

    private void FindHackingTargets()
    {
        var hackingTargets = FindObjectsOfType<TT_Companion>();
        _hackingTargets.Clear();
        foreach (var target in hackingTargets)
        {
            _hackingTargets.Add(target);
        }
    }

    private void UpdateTargetsInRange()
    {
        var rangeSquared = _hackingRange * _hackingRange;

        foreach (var target in _hackingTargets)
        {
            var targetPosition = target.transform.position;
            // The target is flattened to the zone's height so only XZ distance counts; the
            // comparison is strict, so a target exactly on the edge is out.
            targetPosition.y = transform.position.y;

            var distanceToTarget = (transform.position - targetPosition).sqrMagnitude;
            if(distanceToTarget < rangeSquared)
            {
                if (!_hackingTargetsInRange.Contains(target))
                {
                    _hackingTargetsInRange.Add(target);
                }
            }
            else
            {
                if (_hackingTargetsInRange.Contains(target))
                {
                    _hackingTargetsInRange.Remove(target);
                }
            }
        }

        if (HasTargetsInRange)
        {
            if (_shrinkingRoutine == null)
            {
                // The coroutine handle doubles as the running flag, so only one shrink runs at a
                // time.
                _shrinkingRoutine = StartCoroutine(DoShrink());
            }
        }
        else
        {
            // Once a shrink finishes on its own its handle is null, so this reset is skipped. If
            // targets are still in range, the next frame starts a new shrink from the starting
            // radius.
            if (_shrinkingRoutine != null)
            {
                StopCoroutine(_shrinkingRoutine);
                _shrinkingRoutine = null;
                _hackingRange = _startHackingRange;
                _visual.enabled = false;
            }
        }
    }

    private System.Collections.IEnumerator DoShrink()
    {
        var timePassed = 0f;

        _visual.enabled = true;

        // scaleRatio is 10 / 4.85, so the scale is 10 at the starting range and about 4.12 at the
        // 2 minimum.
        var scaleRatio = _defaultLocalScale / _startHackingRange;

        while (timePassed < _hackingTime)
        {
            // Linear shrink: after 2.5 s of 5 the range is 4.85 - 2.85 * 0.5 = 3.425.
            _hackingRange = _startHackingRange - ((_startHackingRange - _minimumHackingRange) * (timePassed / _hackingTime));
            transform.localScale = scaleRatio * _hackingRange * Vector3.one;

            timePassed += TT_Time.DeltaTime;
            yield return null;
        }

        _shrinkingRoutine = null;
    }

    void OnTimeThiefHacked()
    {
        // Empties the in-range list and rebuilds the companion list; a running shrink is left
        // alone until an Update finds nothing in range.
        _hackingTargetsInRange.Clear();
        FindHackingTargets();
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener(TT_Messages.TimethiefHackedMessage, OnTimeThiefHacked);
    }
}
