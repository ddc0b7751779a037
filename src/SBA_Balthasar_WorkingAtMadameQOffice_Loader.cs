/*
 * Places Balthasar at the Madame Q working spawn in the Q office scene with no behaviour until act
 * four, then names SBA_Balthasar_StartAct4_Loader as the next state.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_Balthasar_WorkingAtMadameQOffice_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Balthasar_StartAct4_Loader).Name; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct >= 4; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = GlobalNames.BalthasarMadameQWorkingSpawn;

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
