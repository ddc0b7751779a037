/*
 * Plays the tape named by the actor's tapetoplay state through the base playlist playback, with
 * tapeStartSound played before and after it.
 */
using UnityEngine;
using System.Collections;

public class WalkmanWidget : AudioPlaylistWidget
{
    public AudioClip tapeStartSound;

    #region implemented abstract members of AudioPlaylistWidget

    protected override IEnumerator DoPlayAudio()
    {
        DisplayPanel.PlayAudio(tapeStartSound, false);
        // Waits out the start sound, then yields bye(), which runs the base DoPlayAudio coroutine
        // to its end before the sound plays again.
        yield return new WaitForSeconds(tapeStartSound.length);
        yield return bye();
        DisplayPanel.PlayAudio(tapeStartSound, false);
    }

    protected override string AudioToPlay
    {
        get
        {
            return display.Actor.State.GetString("tapetoplay");
        }
    }
    #endregion

    IEnumerator bye()
    {
        return base.DoPlayAudio();
    }
}
