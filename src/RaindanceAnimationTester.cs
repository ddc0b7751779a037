/*
 * Drives a dancer's Animator from the keyboard for testing: keys D, F, G, H and J queue move
 * indices 0 to 4. Each beat broadcast takes at most one move off the queue and fires its trigger,
 * but only while no move is playing. A coroutine keeps the playing flag set for a fixed dance
 * length, so a queued move starts on the first beat after the previous move ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;

public class RaindanceAnimationTester : MonoBehaviour {

    readonly string[] _moveTriggers = new string[] { "ArmWave", "RainDance", "Spin", "PraiseTheSun", "Bounce", };

    private Animator _animator;
    private Queue<int> _animQueue = new Queue<int>();
    // float equal to the animation length of dance moves
    private readonly WaitForSeconds _danceTime = new WaitForSeconds(1.92f);
    private bool _isDancing;
    

    private void Awake()
    {
        _animator = GetComponent<Animator>();
        _animator.SetBool("GameIsLoaded", true);
        Messenger.AddListener(RaindanceMessages.BeatHit, CheckAnimQueue);
    }

    void Update () {
        if (Input.GetKeyDown(KeyCode.D))
            AddToDanceToQueue(0);
        else if (Input.GetKeyDown(KeyCode.F))
            AddToDanceToQueue(1);
        else if (Input.GetKeyDown(KeyCode.G))
            AddToDanceToQueue(2);
        else if (Input.GetKeyDown(KeyCode.H))
            AddToDanceToQueue(3);
        else if (Input.GetKeyDown(KeyCode.J))
            AddToDanceToQueue(4);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(RaindanceMessages.BeatHit, CheckAnimQueue);
    }

    public void AddToDanceToQueue(int move)
    {
        _animQueue.Enqueue(move);
    }

    /// <summary>
    /// Runs on every BeatHit, so moves pressed between beats wait in the queue and always start on
    /// a beat.
    /// </summary>
    private void CheckAnimQueue()
    {
        if (!_isDancing && _animQueue.Count > 0)
        {
            _animator.SetTrigger(_moveTriggers[_animQueue.Dequeue()]);
            StartCoroutine(DoWaitForDance());
        }
    }

    private IEnumerator DoWaitForDance()
    {
        _isDancing = true;
        yield return _danceTime;
        _isDancing = false;
    }
}
