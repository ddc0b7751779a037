/*
 * Shows one of two bookshelves and lets the player slide it sideways, select a book and open it.
 * Open chooses the shelf from a comma-separated string, maps the scene's BookshelfBook objects and
 * tagged reading spots by name, and fills the books from story actors. Update then moves the shelf
 * each frame from the input set by StartScroll and StopScroll, and CheckPlayerMove walks the
 * player character to the spot for the shelf's current quarter. A first click on a book presents
 * it, a second opens it in another panel, and this panel stays suspended until that panel's close
 * callback runs.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using Lornevel.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UGUIBookshelfController : UGUIBasePanelController
{

    public GameObject topShelf;
    public GameObject bottomShelf;
    public GameObject slideRightButton;
    public GameObject slideLeftButton;
    public GameObject exitButton;
    public AudioClip[] bookSlideSounds;

    /// <summary>
    /// Reading spots keyed by object name, such as "TopA"; CheckPlayerMove looks names up here.
    /// </summary>
    private Dictionary<string, Transform> _readPositions = new Dictionary<string, Transform>();
    /// <summary>
    /// Scene books keyed by GamePositionName, which is matched against the shelfPos string stored
    /// on book actors.
    /// </summary>
    private Dictionary<string, GameObject> _inGameBooks = new Dictionary<string, GameObject>();
    private UGUIFadingButton _rightFadingButton;
    private UGUIFadingButton _leftFadingButton;
    private GameObject _activeBookShelf;
    private BookshelfBook _selectedBook;
    private float _scrollInput;
    private float _scrollVelocity;
    private Vector3 _scrollOffset;
    private Vector3 _initialLocalPos;
    private string _slidePosition;
    private Playlist<AudioClip> _soundPlaylist;

    /// <summary>
    /// Largest offset, in local units, that the shelf may move either way from its starting local
    /// position.
    /// </summary>
    private static readonly float ScrollBound = 3320f;
    private static readonly float DecelerationRate = 0.1f;
    private static readonly float ScrollSpeed = 20f;
    private static readonly string playerPositionsTag = "bookshelfReadPosition";

    public bool IsPanelSuspended { get; private set; }
    public override bool DestroyOnClose {
        get {
            return true;
        }
    }

    /// <summary>
    /// Expects a non-null string such as "1,Top": the first part is an offset in half bounds, and
    /// the second selects the top shelf only when it is exactly "Top".
    /// </summary>
    public void Open(object param)
    {
        _soundPlaylist = new Playlist<AudioClip>(bookSlideSounds);
        MonoSingleton<GameController>.Instance.MusicMan.DimVolume(true);
        string[] parameters = (param as string).Split(',');

        int shelfSlideOffset = -100;
        bool isTopShelf = false;

        if (parameters.Length > 0)
        {
            // int.TryParse writes 0 on failure, so an unparsable first part leaves the shelf
            // centred.
            int.TryParse(parameters[0], out shelfSlideOffset);
        }

        if (parameters.Length > 1)
        {
            isTopShelf = parameters[1] == "Top";
        }

        _activeBookShelf = isTopShelf ? topShelf : bottomShelf;
        _initialLocalPos = _activeBookShelf.transform.localPosition;

        if (shelfSlideOffset != -100)
        {
            // For example "1" gives 3320 * 0.5 * 1 = 1660 and "-2" gives -3320, the far end.
            _scrollOffset.x = ScrollBound * 0.5f * shelfSlideOffset;
        }

        topShelf.SetActive(isTopShelf);
        bottomShelf.SetActive(!isTopShelf);

        // Drops books with an empty position name and keeps the first book for each name, so
        // duplicate names do not make ToDictionary throw.
        _inGameBooks = FindObjectsOfType(typeof(BookshelfBook))
            .Select(b => (BookshelfBook)b)
            .Where(b => b != null && !_inGameBooks.ContainsKey(b.GamePositionName) && !string.IsNullOrEmpty(b.GamePositionName))
            .GroupBy(b => b.GamePositionName)
            .ToDictionary(g => g.Key, g => g.First().gameObject);

        // ToDictionary throws on a repeated key, so the tagged reading spots need unique names.
        _readPositions = GameObject.FindGameObjectsWithTag(playerPositionsTag).ToDictionary(go => go.name, go => go.transform);

        FillBookTitles(isTopShelf);

        _rightFadingButton = slideRightButton.GetComponent<UGUIFadingButton>();
        _leftFadingButton = slideLeftButton.GetComponent<UGUIFadingButton>();
    }

    /// <summary>
    /// Hands each book actor's data to the scene book at its shelfPos. A position containing
    /// "bibliashelfA" belongs to the top shelf and one containing "bibliashelfB" to the bottom, so
    /// actors for the hidden shelf and actors with no position are skipped. A position with no
    /// scene book only logs a warning.
    /// </summary>
    private void FillBookTitles(bool inTopShelf)
    {
        foreach (Actor actor in ActorManager.Instance.FindActorsByObjectId(ActorId.Book))
        {
            string shelfPos = actor.State.GetString("shelfPos");

            if (string.IsNullOrEmpty(shelfPos)
                || (!inTopShelf && shelfPos.Contains("bibliashelfA"))
                || (inTopShelf && shelfPos.Contains("bibliashelfB")))
            {
                continue;
            }

            GameObject bookInGame;
            if (_inGameBooks.TryGetValue(shelfPos, out bookInGame))
            {
                bookInGame.GetComponent<BookshelfBook>().FillBookData(actor);
            }
            else
            {
                Debug.LogWarning(string.Format("Unknown shelf position: {0}", shelfPos));
            }
        }
    }

    public void Update()
    {
        if (_activeBookShelf == null || IsPanelSuspended)
        {
            return;
        }

        // While a button is held, velocity is reset to 20 each frame and then settles at 20 * 0.9
        // = 18 units per frame. After StopScroll it loses 10% per frame, a rate not scaled by
        // frame time.
        if (_scrollInput != 0f)
        {
            _scrollVelocity = _scrollInput;
        }

        _scrollVelocity *= Mathf.Clamp01(1f - DecelerationRate);
        _scrollOffset.x -= _scrollVelocity;
        
        // Clears leftover momentum at the edge, so the shelf does not keep pressing against the
        // bound after release.
        if (Mathf.Abs(_scrollOffset.x) > ScrollBound)
        {
            _scrollVelocity = 0;
        }

        // Only x ever changes, so clamping the vector's length keeps x within plus or minus 3320.
        _scrollOffset = Vector3.ClampMagnitude(_scrollOffset, ScrollBound);

        // Each arrow fades out at the end it would push toward: the left arrow at +3320, the right
        // arrow at -3320.
        _leftFadingButton.Show = !Mathf.Approximately(_scrollOffset.x, ScrollBound);
        _rightFadingButton.Show = !Mathf.Approximately(_scrollOffset.x, -ScrollBound);
        
        var newPos = _scrollOffset + _initialLocalPos;
        if (_activeBookShelf.transform.localPosition != newPos)
        {
            _activeBookShelf.transform.localPosition = newPos;
            CheckPlayerMove();
        }
    }

    /// <summary>
    /// Splits the shelf's full local x, divided by the bound, into quarters A to D from right to
    /// left: x = 2000 gives 0.60 and "A", x = -500 gives about -0.15 and "C". When the quarter
    /// changes, the player walks to the spot named for the shelf and quarter, such as "BottomC", if
    /// one exists. The first call always counts as a change because _slidePosition starts null.
    /// </summary>
    private void CheckPlayerMove()
    {
        if(_activeBookShelf == null) return;
        
        string newSlidePosition;
        var shelf_xform = _activeBookShelf.transform;
        var xDiv = shelf_xform.localPosition.x/ScrollBound;

        if (xDiv > 0.5f)
        {
            newSlidePosition = "A";
        }
        else if (xDiv > 0f)
        {
            newSlidePosition = "B";
        }
        else if (xDiv > -0.5f)
        {
            newSlidePosition = "C";
        }
        else
        {
            newSlidePosition = "D";
        }
        
        if (newSlidePosition != _slidePosition)
        {
            var shelfPositionTag = _activeBookShelf == topShelf ? "Top" : "Bottom";
            var positionName = string.Format("{0}{1}", shelfPositionTag, newSlidePosition);
            if (_readPositions.ContainsKey(positionName))
            {
                MonoSingleton<GameController>.Instance.PlayerController.WalkTo(_readPositions[positionName].position);
            }
        }

        _slidePosition = newSlidePosition;
    }

    /// <summary>
    /// Suspends this panel, marks the book read, and stops the title-audio coroutine and sound. It
    /// then hides this panel's buttons, opens the book display in DisplayItemPanel with
    /// OnBookClosed as the callback, and broadcasts BookRead.
    /// </summary>
    private void OpenBook(BookshelfBook book)
    {
        if (!book.CanOpen)
        {
            return;
        }

        IsPanelSuspended = true;
        book.IsBookRead = true;

        StopAllCoroutines();
        StopAudio();
        SetMyFunctionalityActive(false);
        MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", book.BookDisplay,
            OnBookClosed);

        Messenger.Broadcast(Messages.BookRead, book);
    }

    /// <summary>
    /// Clearing the selection means the next click on the same book presents it again instead of
    /// reopening it.
    /// </summary>
    private void OnBookClosed(IPanelController panel)
    {
        StopAudio();
        if (_selectedBook != null)
        {
            _selectedBook.PresentBook(false);
            _selectedBook = null;
        }
        SetMyFunctionalityActive(true);
        IsPanelSuspended = false;
    }

    /// <summary>
    /// Only the sign matters, and Unity's Mathf.Sign(0) is 1, so zero scrolls like a positive
    /// direction.
    /// </summary>
    public void StartScroll(int direction)
    {
        _scrollInput = ScrollSpeed * Mathf.Sign(direction);
    }

    public void StopScroll()
    {
        _scrollInput = 0f;
    }

    public void OnBookClick(BookshelfBook sender)
    {
        // Ignored while suspended and for books that Open did not collect.
        if (IsPanelSuspended || !_inGameBooks.ContainsValue(sender.gameObject))
        {
            return;
        }

        if (!sender.Initialized)
        {
            return;
        }

        // A second click on the selected book opens it. Clicking a different book moves the
        // presentation to it, plays the next slide sound and starts its title audio.
        if (sender == _selectedBook)
        {
            OpenBook(sender);
        }
        else
        {
            if (_selectedBook != null)
            {
                _selectedBook.PresentBook(false);
            }

            _selectedBook = sender;
            _selectedBook.PresentBook(true);

            PlayAudio(_soundPlaylist.Next(), false);
            StartCoroutine(PlayTitleAudio(_selectedBook));
        }
    }

    /// <summary>
    /// Waits one frame at a time until the display prefab's title audio is loaded. If OpenBook runs
    /// first, its StopAllCoroutines ends the wait.
    /// </summary>
    private IEnumerator PlayTitleAudio(BookshelfBook bookshelfBook)
    {
        var bd = bookshelfBook.BookDisplay.prefab.GetComponent<WidgetDisplay>() as BookDisplay;
        bd.LoadAudio();
        while (!bd.TitleAudioReady)
        {
            yield return null;
        }

        PlayAudio(bd.TitleAudio, true);
    }

    /// <summary>
    /// Restores the music volume that Open dimmed.
    /// </summary>
    public override void OnExitClicked()
    {
        MonoSingleton<GameController>.Instance.MusicMan.DimVolume(false);
        base.OnExitClicked();
    }

    /// <summary>
    /// Also sets IsPanelSuspended, so hiding the buttons halts scrolling and book clicks too.
    /// </summary>
    public void SetMyFunctionalityActive(bool isActive)
    {
        slideRightButton.SetActive(isActive);
        slideLeftButton.SetActive(isActive);
        exitButton.SetActive(isActive);

        IsPanelSuspended = !isActive;
    }
}
