/*
 * Keeps Oculientje idle in the classroom with no behaviour during act 2. Once the current act
 * reaches 3, it names the act 3 loader as next.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Oculientje_StartAct2_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Oculientje_StartAct3_Loader"; } }
    
    public override bool IsReadyForNextBehaviour
    {
    	get
    	{
            return GameController.Story.CurrentAct >= 3;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "OculientjeClassroomIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
