/*
 * Keeps Antwan idle at the beach land spawn with no behaviour, and passes him to the Memo swim
 * loader once AA1_FindMusicBox is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Antwan_StartAct2_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader { get { return "SBA_Antwan_HelpingMemoSwim_Loader"; } }
    public override bool IsReadyForNextBehaviour
	{
		get { 
			return QuestMan.IsCompleted(QuestId.AA1_FindMusicBox);
		}
	}
	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "AntwanBeachIdleLandSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.CurrentBehaviour = string.Empty;
	}
}
