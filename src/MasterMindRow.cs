/*
 * Represents one guess row. While active, it counts filled slots after each SlotFilled message,
 * copies their colors into Code and broadcasts FullRow when every slot is filled. The controller
 * validates Code and calls GiveFeedback, which reveals the feedback pegs one at a time in a
 * coroutine, then deactivates the row and broadcasts FeedbackGiven. Activating the row also
 * broadcasts RowActivated with the row itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;

public class MasterMindRow : MonoBehaviour
{
    public List<MasterMindSlot> slots;
    public List<MasterMindFeedback> feedbackObjects;

    private bool _rowIsActive;
    /// <summary>
    /// The same list is cleared and refilled in CreateCode, and the controller reads it through
    /// Code.
    /// </summary>
    private readonly List<MasterMindColor> _code = new List<MasterMindColor>();
    /// <summary>
    /// One cached wait object is reused for every feedback step.
    /// </summary>
    private readonly WaitForSeconds _feedbackWait = new WaitForSeconds(0.25f);
    private const float SecondsBetweenFeedbackBleeps = 0.25f;

    public List<MasterMindColor> Code { get { return _code; } }

    void Awake()
    {
        Messenger.AddListener(MasterMindMessages.SlotFilled, OnSlotFilled);
    }

    public void SetActiveState(bool value)
    {
        _rowIsActive = value;

        foreach (MasterMindSlot slot in slots)
        {
            // The slots' own flag gates their clicks and hover previews.
            slot.IsSlotActive = value;
        }

        if (value)
        {
            Messenger.Broadcast(MasterMindMessages.RowActivated, this);
        }
    }

    private void OnSlotFilled()
    {
        /* Only process code related events if we're active. */
        if (_rowIsActive)
        {
            // Every row receives SlotFilled, but only the active row counts its slots.
            int numFilled = 0;

            foreach (MasterMindSlot slot in slots)
            {
                if (slot.IsFilled)
                {
                    numFilled++;
                }
            }

            /* If the full row is filled, the user may validate his/her guess. */
            if (numFilled == slots.Count)
            {
                // The code is built before FullRow is sent, so a validation after that message
                // reads the current colors.
                CreateCode();
                Messenger.Broadcast(MasterMindMessages.FullRow);
            }
        }
    }

    private void CreateCode()
    {
        // Clearing first stops a row that becomes full again, after a change, from appending a
        // second set of colors.
        Code.Clear();

        foreach (MasterMindSlot slot in slots)
        {
            Code.Add(slot.SlotColor);
        }
    }

    public void GiveFeedback(MasterMindValidationResult result)
    {
        StartCoroutine(DoGiveFeedback(result.CompletelyCorrect, result.ColorCorrect));
    }

    private IEnumerator DoGiveFeedback(int completelyCorrect, int colorCorrect)
    {
        /* Broadcast that game has failed. This will shake the camera. */
        if (completelyCorrect + colorCorrect == 0)
        {
            Messenger.Broadcast(MasterMindMessages.CompleteFailure);
        }
        else if (completelyCorrect != slots.Count)
        {
            Messenger.Broadcast(MasterMindMessages.PartiallyCorrect);
        }

        /* Show completely correct. */
        for (var i = 0; i < completelyCorrect; i++)
        {
            feedbackObjects[i].ShowCompletelyCorrect();

            Messenger.Broadcast(MasterMindMessages.CompletelyCorrect);
            yield return _feedbackWait;
        }

        /* Show color correct. */
        for (var i = completelyCorrect; i < completelyCorrect + colorCorrect; i++)
        {
            feedbackObjects[i].ShowColorCorrect();

            Messenger.Broadcast(MasterMindMessages.ColorCorrect);
            yield return _feedbackWait;
        }

        // The row is deactivated before FeedbackGiven, which may end the game.
        SetActiveState(false);
        Messenger.Broadcast(MasterMindMessages.FeedbackGiven);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(MasterMindMessages.SlotFilled, OnSlotFilled);
    }
}
