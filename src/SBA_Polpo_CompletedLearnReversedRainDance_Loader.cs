/*
 * Leaves Polpo idle with no behaviour in the abyss. The harp-wanting loader follows once the audio
 * tape quest is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Polpo_CompletedLearnReversedRainDance_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Polpo_WantsAHarp_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
			return QuestMan.IsCompleted(QuestId.AA2_ListenAudioTapeSaraCrashSpeurneus);
		}
	}

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
