/*
 * Keeps the baby dragon at its classroom spawn with no behaviour until act 3, when the next loader
 * takes over.
 */
using UnityEngine;

public class SBA_BabyDragon_StartAct2_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader { get { return "SBA_BabyDragon_StartAct3_Loader"; } }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 3;
        }
    }
	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "DragonBabySpawn";
		Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.CurrentBehaviour = string.Empty;
	}
}
