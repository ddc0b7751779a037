/*
 * At the bar on Cosmic Mountain, the hamster's highlighted click dialog assigns the rainbow colour
 * agent quest. The loader is then forced, so the newly assigned quest makes it ready for the
 * waiting loader.
 */
using Lornevel.Story;

public class SBA_HippieHamster_GivesMissionMakeColorAgent_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA3_GetRainbowColorAgent);
        }
    }

    protected override string NextStoryStateLoader => "SBA_HippieHamster_WaitingForColorAgent_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";


        var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParameters.OnClickDialog = DialogNames.AA3_HippieGivesQuestGetRainbowColorAgent;
        behaviourParameters.HighlightOnStart = true;
        behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_GetRainbowColorAgent);
        // Without forcing the loader here, the move on would wait for some later check, even
        // though the quest is already assigned.
        behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
