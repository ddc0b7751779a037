/*
 * Waits, while enabled, for the crash audio tape to be played. On that tape it completes one
 * condition on each of two quests and saves both with the actor state in one request. It then
 * makes the actor re-run its loaders.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_WaitingForYouToPlayTheCrashTape : DefaultStoryBehaviour
{
	private void OnEnable()
	{
		// The listener is added in OnEnable and removed in OnDisable, so a tape played while the
		// component is disabled is missed.
		Messenger.AddListener<string>(Messages.AudioPlaylistPlayed, OnAudioTapePlayed);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<string>(Messages.AudioPlaylistPlayed, OnAudioTapePlayed);
	}

	private void OnAudioTapePlayed(string tape)
	{
		// Any other playlist is ignored.
		if (tape == SBA_Jalvitia_WantsToGiveAudioTape.AudioTapeSaraCrash)
		{
			StateSaveRequest stateSaveRequest = new StateSaveRequest();
			stateSaveRequest.Add(Actor.State, false);
			GameController.Story.QuestMan.CompleteCondition(QuestId.AA2_ListenAudioTapeSaraCrashSpeurneus, QuestConditions.AA2_ListenAudioTapeSaraCrashSpeurneus.Listened, stateSaveRequest);
			GameController.Story.QuestMan.CompleteCondition(QuestId.AA1_CauseCrashSara, QuestConditions.AA1_CauseCrashSara.FoundTape, stateSaveRequest);
			stateSaveRequest.Execute();
			Actor.ForceLoaderCheck();
		}
	}
}
