/*
 * First act 2 state for Najade: she stands idle in the aquatic lab with no behaviour until the
 * onsen quest is assigned, and then the specimen-testing loader takes over.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Najade_StartAct2_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Najade_ShowsWhereYouCanTestSpecimen_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
			return QuestMan.IsAssigned(QuestId.AA2_ClearWaterOnsen);
		}
	}

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "NajadeMechaniclabIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
