/*
 * Waits for the player to play the first Aras tape. On that event it sets "heardtape", completes
 * the HelpedKwat condition of VA3_ListenAudio and saves both in one request. A coroutine then
 * waits until no GUI is showing, starts the Kwat feedback dialog, assigns VA3_FindAudio, and
 * forces a loader check once that save finishes.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;

public class SBV_Kwat_WaitingForListen : DefaultStoryBehaviour
{

    /// <summary>
    /// The listener is tied to OnEnable/OnDisable, so plays are ignored while the component is
    /// disabled.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener<string>(Messages.AudioPlaylistPlayed, OnAudioTapePlayed);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<string>(Messages.AudioPlaylistPlayed, OnAudioTapePlayed);
    }

    private void OnAudioTapePlayed(string tape)
    {
        // Only the tape key defined on SBV_Kwat_WaitingForWalkman counts; any other playlist is
        // ignored.
        if (tape != SBV_Kwat_WaitingForWalkman.FirstArasTape) return;

        Actor.State.SetBool("heardtape", true);
        StateSaveRequest ssr = new StateSaveRequest();
        ssr.Add(Actor.State, false);
        GameController.Story.QuestMan.CompleteCondition(QuestId.VA3_ListenAudio, QuestConditions.VA3_ListenAudio.HelpedKwat, ssr);
        ssr.Execute();

        StartCoroutine(GiveFeedback());
    }

    IEnumerator GiveFeedback()
    {
        // Checks once per frame; if no GUI is showing, the dialog starts at once.
        while (UIController.Instance.GUIIsShowing)
        {
            yield return null;
        }

        GameController.Story.StartDialog(DialogNames.VA3_KwatFeedbackAudio);
        StateSaveRequest req = new StateSaveRequest();
        GameController.Story.QuestMan.AssignQuest(QuestId.VA3_FindAudio, req, null);
        // The loader check runs in the execute callback, after the quest assignment has been
        // saved, so the loader can see VA3_FindAudio.
        req.Execute(result =>
        {
            Actor.ForceLoaderCheck();
        });
    }
}
