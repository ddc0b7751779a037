/*
 * Keeps Flip by the cosmic sea until act 5. Until the oxibell success dialog has finished, he is
 * highlighted until clicked, and clicking plays his request dialog and runs the minigame
 * behaviour. Afterwards he has no behaviour and uses one-liner group 1, which SetNextStoryState
 * resets to 0 before handing over.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Flip_WantsToHelpAgainWithTheOxibells_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_FlipFlopOxibellsTwo_Succeed);
		}
	}

	protected override string NextStoryStateLoader
    {
		get { return "SBA_Flip_StartAct5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 5; }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "FlipCosmicSeaIdleSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		if (ActiveInStory)
		{
			DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			p.OnClickDialog = DialogNames.AA4_FlipFlopGetOxibellsTwo;
            p.HighlightOnStart = true;
            p.DisableHighlightOnDialog = true;
			// Forcing the loader after the dialog re-evaluates this state once the minigame flow
			// changes what ActiveInStory reports.
			p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            
            Actor.State.CurrentBehaviour = "SBA_Flip_WantsToHelpAgainWithTheOxibells";
		}
		else
		{
			Actor.State.CurrentBehaviour = string.Empty;
			Actor.State.OnelinerGroup = 1; // load next oneliner before start of Act5 already
		}

	}

	public override void SetNextStoryState()
	{
		Actor.State.OnelinerGroup = 0;
		base.SetNextStoryState();
	}
}
