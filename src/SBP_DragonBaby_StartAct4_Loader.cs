/*
 * Places the baby dragon at its classroom spawn with no behaviour during act 4; from act 5 on,
 * SBP_BabyDragon_StartAct5_Loader is named as the next loader.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_DragonBaby_StartAct4_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_BabyDragon_StartAct5_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "DragonBabySpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
