/*
 * Shows the onsen on the cosmic mountain without a behaviour. Once the music box quest is
 * completed, the got-dirty loader takes over.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Onsen_StartAct2_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Onsen_GotDirty_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
			return QuestMan.IsCompleted(QuestId.AA1_FindMusicBox);
		}
	}

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "OnsenSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
