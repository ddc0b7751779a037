using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Loca;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///   The base class for handling user defined tutorials.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public abstract class TT_Tutorial : MonoBehaviour
{
    #region Private Structures

    /// <summary>
    ///   Represents a single tutorial message.
    /// </summary>
    protected struct TT_Tutorial_Message
    {
        #region Public Properties

        /// <summary>
        ///   Gets the message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        ///   Gets the position where the message will be displayed.
        /// </summary>
        public TT_TutorialPosition Position { get; set; }

        /// <summary>
        ///   Gets the arrow that will be displayed.
        /// </summary>
        public TT_Tutorial_Arrow Arrow { get; set; }

        /// <summary>
        ///   Gets the duration of the displayment of the message.
        /// </summary>
        public float Duration { get; set; }

        /// <summary>
        ///   Gets the voice that should be playe when the message is displayed.
        /// </summary>
        public AudioClip Voice { get; set; }

        #endregion Public Properties
    }

    #endregion Private Structures

    #region Private Enumerations

    /// <summary>
    ///   Represents the position of the message field.
    /// </summary>
    protected enum TT_TutorialPosition
    {
        /// <summary>
        ///   The top vertex of the message field will be placed at the top of
        ///   the canvas.
        /// </summary>
        Top,

        /// <summary>
        ///   The center of the message field will be placed at the center of the
        ///   canvas, overlapping the arrow, if displayed.
        /// </summary>
        Center,

        /// <summary>
        ///   The bottom vertex of the message field will be placed at the 
        ///   bottom of the canvas.
        /// </summary>
        Bottom
    }

    #endregion Private Enumerations

    #region Inspector Properties

    [SerializeField] private RectTransform _textFieldPanel;

    [SerializeField] private Text _textField;

    [SerializeField] private TT_TutorialArrowRenderer _arrowRenderer;

    [SerializeField] private GameObject _tutorialHead;

    #endregion Inspector Properties

    #region Private Fields

    // The queued tutorial messages.
    private readonly List<TT_Tutorial_Message> _messageQueue =
    new List<TT_Tutorial_Message>();

    // The active tutorial.
    private static TT_Tutorial ActiveTutorial;

    // Tutorial instances that queued messages while another instance was showing.
    private static readonly List<TT_Tutorial> WaitingTutorials = new List<TT_Tutorial>();

    // The time speed switch duration
    private readonly float _timeSpeedSwitchDuration = 0.50f;

    // The attached audio source.
    private AudioSource _audio;

    // The message field positions.
    private readonly Vector3 _topPosition = new Vector3(0, 180, 0);
    private readonly Vector3 _centerPosition = new Vector3(0, 0, 0);
    private readonly Vector3 _bottomPosition = new Vector3(0, -180, 0);

    #endregion Private Fields

    #region Public Fields

    /// <summary>
    /// These strings are Messenger event names; listeners must use the same values.
    /// </summary>
    public static readonly string TutorialStarted =
    "Time thief minigame tutorial has started.";

    public static readonly string TutorialEnded =
    "Time thief minigame tutorial has ended.";

    #endregion Public Fields

    #region Public Properties

    /// <summary>
    ///   Gets a value that indicates whether a tutorial is currently 
    ///   being shown to the user.
    /// </summary>
    public static bool IsShowing =>
    ActiveTutorial != null;

    #endregion

    #region Unity Methods

    /// <summary>
    /// Overrides must call this base method; otherwise _audio stays null and voice clips are
    /// skipped.
    /// </summary>
    protected virtual void Awake()
    {
        _audio = GetComponent<AudioSource>();
    }

    private void Start()
    {
        // Hide the tutorial.
        SetVisible(false);
    }

    #endregion Unity Methods

    #region Private Methods

    // Sets the visibility of the tutorial.
    private void SetVisible(bool value)
    {
        if (_textFieldPanel != null)
            _textFieldPanel.gameObject.SetActive(value);

        if (_arrowRenderer != null)
            _arrowRenderer.gameObject.SetActive(value);

        if (_tutorialHead != null)
            _tutorialHead.gameObject.SetActive(value);

        // Refresh all editor & UI changes.
        Canvas.ForceUpdateCanvases();
    }

    // Queues a message to be shown.
    protected void QueueTutorialMessage(TT_Tutorial_Message message)
    {
        // ActiveTutorial is static, so while another tutorial instance is showing, this message
        // waits in this instance's queue, and the instance waits in WaitingTutorials until the
        // active one has shown all its messages.
        _messageQueue.Add(message);

        // If the tutorial is not yet shown, start drawing the tutorial.
        if (!IsShowing)
            ShowNextMessage();
        else if (ActiveTutorial != this && !WaitingTutorials.Contains(this))
            WaitingTutorials.Add(this);
    }

    // Displays the next queued message.
    private void ShowNextMessage()
    {
        // Set before the coroutine starts so that IsShowing is already true if another message is
        // queued during display.
        ActiveTutorial = this;
        // The message stays at index 0 while it is shown and is removed only in OnMessageShown;
        // the queue must not be empty here.
        StartCoroutine(DoShowMessage(_messageQueue[0]));
    }

    // Actually shows the message.
    private IEnumerator DoShowMessage(TT_Tutorial_Message message)
    {
        // The wait is Duration minus two switch periods, so a Duration of 4 waits 3 seconds and a
        // Duration of 1 or less leaves no positive wait.
        var remainingDuration = message.Duration - _timeSpeedSwitchDuration * 2;

        if (_textField != null)
        {
            // Message holds a localization key, not display text.
            _textField.text = TextLocalization.Get(message.Message);
        }

        if (_audio != null && message.Voice != null)
        {
            // PlayOneShot does not stop an earlier clip, so voices can overlap.
            _audio.PlayOneShot(message.Voice);
        }

        if (_textFieldPanel != null)
            SetTextfieldPanelPosition(message.Position);

        if (_arrowRenderer != null)
            _arrowRenderer.DrawArrow(message.Arrow);

        // Signal the setup has been initialized. 
        Messenger.Broadcast(TutorialStarted);

        // Enable visibility.
        SetVisible(true);

        // WaitForSeconds uses scaled time, so a Time.timeScale of 0 holds the message on screen.
        yield return new WaitForSeconds(remainingDuration);

        // Signal the setup has been finished.
        Messenger.Broadcast(TutorialEnded);

        SetVisible(false);

        // Called from inside the coroutine, so each message starts the next one.
        OnMessageShown();
    }

    // Frees resources after the message has been displayed. 
    private void OnMessageShown()
    {
        // Removing first lets the count check decide whether the chain continues or the static
        // active tutorial is cleared.
        _messageQueue.RemoveAt(0);

        if (_messageQueue.Count > 0)
            ShowNextMessage();
        else
        {
            ActiveTutorial = null;

            while (ActiveTutorial == null && WaitingTutorials.Count > 0)
            {
                var next = WaitingTutorials[0];
                WaitingTutorials.RemoveAt(0);
                if (next != null)
                    next.ShowNextMessage();
            }
        }
    }

    // Positions the message field to a corrent position on the canvas.
    private void SetTextfieldPanelPosition(TT_TutorialPosition position)
    {
        // Without a default case, an unlisted value leaves the panel where it was.
        switch (position)
        {
            case TT_TutorialPosition.Top:
                _textFieldPanel.transform.localPosition = _topPosition;
                break;
            case TT_TutorialPosition.Center:
                _textFieldPanel.transform.localPosition = _centerPosition;
                break;
            case TT_TutorialPosition.Bottom:
                _textFieldPanel.transform.localPosition = _bottomPosition;
                break;
        }
    }

    #endregion Private Methods
}
