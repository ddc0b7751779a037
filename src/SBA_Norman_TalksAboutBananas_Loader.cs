/*
 * Norman stands at the helicopter platform and offers the crate bananas dialog, highlighted, until
 * that dialog is finished; after that he has no behaviour. The loader moves on to the act 3 loader
 * once the current act is 3 or more.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Norman_TalksAboutBananas_Loader : StoryBehaviourLoader
{

    protected override bool ActiveInStory { get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_NormanCrateBananas); } }
	protected override string NextStoryStateLoader { get { return "SBA_Norman_StartAct3_Loader"; } }
    
    public override bool IsReadyForNextBehaviour
    {
    	get
    	{
    		return GameController.Story.CurrentAct >= 3;
    	}
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "NormanHelicopterPlatformIdleSpawn";
        if (ActiveInStory)
        {
            var behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.OnClickDialog = DialogNames.AA2_NormanCrateBananas;
            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;
            // Requests a loader evaluation after the dialog, so finishing it can turn
            // ActiveInStory false and clear the behaviour.
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
