/*
 * Polpo's first act 2 state: he stands idle in the abyss with no behaviour until the storm quest
 * is assigned, and then the storm-help loader follows.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Polpo_StartAct2_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Polpo_WantsToHelpWithStorm_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
			return QuestMan.IsAssigned(QuestId.AA2_StopStorm);
		}
	}

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
