/*
 * Shelf book that shows its wrapped, localized title and author, lets the profile's grade decide
 * whether it may be opened, and slides forward or back when presented. FillBookData must run
 * first, since the title, author, grade mask and read flag all read from the Actor it stores.
 */
using Lornevel.Story;
using Lornevel.Networking;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Lornevel.Loca;

[RequireComponent(typeof(Renderer))]
public class BookshelfBook : MonoBehaviour
{
    static readonly int titleLineLength = 27;

    static readonly float presentDepth = 0.05f;
    static readonly float slideTime = 0.5f;

    public string GamePositionName;
    public Text TitleLabel;

    /// <summary>
    /// Bit mask of the grades allowed to open the book. When the state has no gradeMask, 63 sets
    /// the low six bits, so grades 1 to 6 pass.
    /// </summary>
    int Grademask
    {
        get { return BookActor.State.HasValue("gradeMask") ? (int)BookActor.State.GetNumber("gradeMask") : 63; }
    }

    public Actor BookActor { get; private set; }

    private string LocalizedAuthor
    {
        get { return TextLocalization.Get(BookActor.Id + "_Author"); }
    }

    public bool Initialized { get; private set; }

    public bool CanOpen { get; private set; }

    public string LocalizedTitle
    {
        get { return TextLocalization.Get(BookActor.Id + "_Title"); }
    }

    public DisplayConfig BookDisplay
    {
        get { return BookActor.Info.backPack; }
    }


    Vector3 startPosition;

    public bool IsBookRead
    {
        get
        {
            return (BookActor.State.HasValue("bookread") && BookActor.State.GetBool("bookread"));
        }
        set
        {
            BookActor.State.SetBool("bookread", value);
            StateSaveRequest.SaveState(BookActor.State);
        }
    }
     
    void OnEnable()
    {
        startPosition = transform.localPosition;
        TitleLabel.text = string.Empty;
    }

    public void FillBookData(Actor actor)
    {
        BookActor = actor;
        CheckCanOpen();
        
        TitleLabel.text = WarpText(LocalizedTitle, titleLineLength) + "\n"  + "Door " + LocalizedAuthor;
        Initialized = true;
    }

    /// <summary>
    /// This method only ever sets CanOpen to true. Example: grade 3 gives activeGrade 4 (bit 2).
    /// With mask 63, 4 &amp; 63 == 4, so the book can open; with mask 3, 4 &amp; 3 == 0, so it
    /// stays closed.
    /// </summary>
    void CheckCanOpen()
    {
        if (Grademask == 0 ||
            !ProfileMan.HasProfile ||
            !BookActor.State.GetBool("enabled"))
        {
            return;
        }

        int gradeNum = ProfileMan.Instance.Profile.Grade;

        if (gradeNum == 0)
        {
            return;
        }

        int activeGrade = (1 << (gradeNum - 1)); // Get binary value of profile grade

        if ((activeGrade & Grademask) == activeGrade)
        {
            CanOpen = true;
        }
    }
     
    public void PresentBook(bool present)
    {
        // Stops any slide still running, so two coroutines never move the book at once.
        StopAllCoroutines();
        StartCoroutine(DoPresentBook(present));
    }

    IEnumerator DoPresentBook(bool present)
    {
        float startTime = Time.time;
        Vector3 start = transform.localPosition;

        Vector3 target = present ? startPosition + Vector3.forward * presentDepth : startPosition;

        // Vector3.Lerp clamps t at 1, so after slideTime the position lands exactly on target and
        // the loop ends. Reversing mid-slide starts from the current spot but still takes a full
        // slideTime.
        while (transform.localPosition != target)
        {
            transform.localPosition = Vector3.Lerp(start, target, (Time.time - startTime) / slideTime);
            yield return null;
        }
    }

    /// <summary>
    /// Greedy word wrap: each word is appended after a space, so the result begins with one extra
    /// character that Substring(1) drops. Example, lineLength 27: "The Lost Key" grows to " The
    /// Lost Key" (13 chars) and returns "The Lost Key".
    /// </summary>
    static string WarpText(string input, int lineLength)
    {
        if (input == null)
            return string.Empty;
         
        // Split string by char " "         
        var words = input.Split(" "[0]);
         
        string result = string.Empty;
        string currentLine = string.Empty;
        foreach (var item in words)
        {
            // If adding new word to current line then length will be bigger then lineLength
            string temp = string.Concat(currentLine, " ", item);
            if (temp.Length > lineLength)
            {
                // Add current line to result
                result += currentLine + "\n";
                // Current line starts from new word
                currentLine = item;
            }
            else
            {
                // Add new word to current line
                currentLine = temp;
            }
        }
         
        // Add last line to result
        result += currentLine;
        result = result.Substring(1, result.Length - 1);
         
        return result;
    } 
}
