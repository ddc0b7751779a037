/*
 * Keeps the dragon baby in the classroom at SpeurderDragonSpawn with no behaviour through Act 1,
 * and hands over to the Act 2 loader once the current act is above 1.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;


public class SBP_DragonBaby_StartAct1_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_DragonBaby_StartAct2_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 1; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "SpeurderDragonSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
