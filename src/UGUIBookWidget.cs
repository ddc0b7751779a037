/*
 * Book page widget: SetDisplayObject takes a BookDisplay, plays the open sound, shows the title
 * and text, loads the picture and the narration in the background, and reports the book as read.
 * Narration goes through DisplayPanel and is stopped when the widget is destroyed.
 */
using UnityEngine;
using System.Collections;
using Lornevel.Story;
using Lornevel.Loca;
using UnityEngine.UI;

public class UGUIBookWidget : Widget
{
    static readonly float delayBeforeReadingBook = 1f;

    public Text bookTextLabel;
    public RawImage bookImage;

    public AudioClip openSound;

    BookDisplay bookData;

    public override void SetDisplayObject(WidgetDisplay display)
    {
        // The display is expected to be a BookDisplay; every later line dereferences bookData.
        bookData = display as BookDisplay;
        
        UIController.Instance.OneShot(openSound);

        bookTextLabel.text = string.Format("{0}\n\n{1}", bookData.LocalizedTitle, bookData.LocalizedText);

        bookData.LoadImage(OnImageLoaded);

        StartCoroutine(PlayBookAudio());
        
        Actions.ReportBookReadAction(bookData.Actor.Id, bookData.LocalizedTitle);
    }

    private void OnImageLoaded(Texture2D texture)
    {
        bookImage.texture = texture;
        bookImage.color = Color.white;
    }

    void OnEnable()
    {
        // Set the invisible until the image is loaded
        bookImage.color = new Color(1, 1, 1, 0);
    }

    /// <summary>
    /// Stops audio already playing on the panel, waits for the narration to be ready, then pauses
    /// one second before playing it.
    /// </summary>
    IEnumerator PlayBookAudio()
    {
        DisplayPanel.StopAudio();

        // Load the sound for the book
        bookData.LoadAudio();

        // Wait for the sound to load
        while (!bookData.TextAudioReady)
        {
            yield return null;
        }

        // Play the sound
        yield return new WaitForSeconds(delayBeforeReadingBook);
        DisplayPanel.PlayAudio(bookData.TextAudio, true);
    }

    public void OnDestroy()
    {
        DisplayPanel.StopAudio();
    }
}
