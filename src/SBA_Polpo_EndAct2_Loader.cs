/*
 * Places Polpo at his abyss idle spawn with the second trinket item dialog bound to a click, and
 * hands over to the act 3 loader only once the story's current act is 3 or higher.
 */
using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Polpo closes act 2 with the trinket dialog on click and waits for act 3.
/// </summary>
public class SBA_Polpo_EndAct2_Loader : StoryBehaviourLoader
{

    protected override string NextStoryStateLoader { get { return "SBA_Polpo_StartAct3_Loader"; } }
    
    public override bool IsReadyForNextBehaviour
    {
    	get
    	{
    		return GameController.Story.CurrentAct >= 3;
    	}
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        var behParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behParams.OnClickDialog = DialogNames.AA2_PolpoUseIconTrinketTwo;
        // Re-running the loader after the dialog applies the act check at once instead of waiting
        // for a later evaluation.
        behParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
