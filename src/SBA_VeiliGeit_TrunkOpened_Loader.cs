/*
 * Keeps VeiliGeit idle at the aquatic lab desk with no behaviour, and hands over to the
 * vortex-generator loader once the gatekeeper quests are passed and AA1_OpenTrunk is completed.
 */
using UnityEngine;

public class SBA_VeiliGeit_TrunkOpened_Loader : StoryBehaviourLoader {
	public override bool IsReadyForNextBehaviour
	{
		get { 
			return (SBA_Antwan_Gatekeeper_A1_Loader.AreGatekeeperQuestsPassed()
				&& QuestMan.IsCompleted(QuestId.AA1_OpenTrunk));
		}
	}
	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		Actor.State.SpawnPoint = "VeiliGeitKabinetDeskIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
	}
    protected override string NextStoryStateLoader { get { return "SBA_VeiliGeit_InspectingVortexGenerator_Loader"; } }
}
