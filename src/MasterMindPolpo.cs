/*
 * Drives a character's Animator from game messages: a nod on a partial match, disappointment when
 * nothing matches, and a win or lose trigger on GameEnded. AnimationCompleted is called by name
 * from the state-machine behaviour and rebroadcasts SolutionAnimationEnded, which lets the
 * controller show the end screen.
 */
using UnityEngine;
using Lornevel;

[RequireComponent(typeof(Animator))]
public class MasterMindPolpo : MonoBehaviour
{
    private Animator _animator;

    void Awake()
    {
        _animator = GetComponent<Animator>();

        Messenger.AddListener(MasterMindMessages.CompleteFailure, OnCompleteFailure);
        Messenger.AddListener(MasterMindMessages.PartiallyCorrect, OnPartiallyCorrect);
        Messenger.AddListener(MasterMindMessages.GameEnded, OnGameEnded);
    }

    void OnCompleteFailure()
    {
        _animator.SetTrigger("Disappointed");
    }

    void OnPartiallyCorrect()
    {
        _animator.SetTrigger("Nod");
    }

    public void OnGameEnded()
    {
        // This reads HasWon through the static controller, which sets it in ValidateCode before
        // the feedback and GameEnded run.
        if (MasterMindController.Instance.HasWon)
        {
            _animator.SetTrigger("CorrectCode");
        }
        else
        {
            _animator.SetTrigger("WrongCode");
        }
    }

    /// <summary>
    /// Called by name through SendMessage from the animator state behaviour; nothing in this class
    /// calls it.
    /// </summary>
    private void AnimationCompleted()
    {
        Messenger.Broadcast(MasterMindMessages.SolutionAnimationEnded);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(MasterMindMessages.CompleteFailure, OnCompleteFailure);
        Messenger.RemoveListener(MasterMindMessages.PartiallyCorrect, OnPartiallyCorrect);
        Messenger.RemoveListener(MasterMindMessages.GameEnded, OnGameEnded);
    }
}
