/*
 * Places the baby dragon in the classroom with no behaviour until the train-your-dragon quest is
 * assigned, then hands over to SBA_BabyDragon_TrainDragon_Loader.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_BabyDragon_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA3_TrainYourDragon); }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return typeof(SBA_BabyDragon_TrainDragon_Loader).Name;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "DragonBabySpawn";

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
