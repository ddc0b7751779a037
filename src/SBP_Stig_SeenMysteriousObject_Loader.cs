/*
 * Places Stig at his Metsa spawn with a click dialog that has no highlight and no quest actions,
 * and reports ready for the Act 4 loader once the story's current act is above 3.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Stig_SeenMysteriousObject_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 3;
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_Stig_StartAct4_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "StigSpawn";

        var p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.OnClickDialog = DialogNames.PA3_StigGivesQuestMysteriousObject;
    }
}
