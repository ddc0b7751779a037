/*
 * After training, keeps the baby dragon at the classroom spawn with no behaviour until the story
 * reaches act four, then names SBA_BabyDragon_StartAct4_Loader as the next state.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_BabyDragon_DoneTraining_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_BabyDragon_StartAct4_Loader).Name; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "DragonBabySpawn";

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
