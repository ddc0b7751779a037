/*
 * Places the baby dragon in the classroom, highlighted, with the training dialog on click and
 * SBA_BabyDragon_TrainDragon attached. Once the train-your-dragon quest is completed,
 * SBA_BabyDragon_DoneTraining_Loader follows.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_BabyDragon_TrainDragon_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA3_TrainYourDragon); }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return typeof(SBA_BabyDragon_DoneTraining_Loader).Name;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "DragonBabySpawn";

        DefaultStoryBehaviourParameters behaviourParameters =
                ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParameters.HighlightOnStart = true;
        behaviourParameters.OnClickDialog = DialogNames.AA3_DraakjeTraining;

        // Named by type, this behaviour starts the minigame when the training dialog ends.
        Actor.State.CurrentBehaviour = typeof(SBA_BabyDragon_TrainDragon).Name;
    }
}
