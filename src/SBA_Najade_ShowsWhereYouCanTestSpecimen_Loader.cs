/*
 * Keeps Najade idle in the aquatic lab with the antidote dialog on click. She is highlighted only
 * until that dialog has been finished, and the warning loader takes over once the ingredients
 * quest is assigned.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Najade_ShowsWhereYouCanTestSpecimen_Loader : StoryBehaviourLoader
{

	protected override string NextStoryStateLoader { get { return "SBA_Najade_GetsWarned_Loader"; } }

	protected override bool ActiveInStory { get { return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA2_NajadeAntidoteOnsen); } }
    
    public override bool IsReadyForNextBehaviour
    {
    	get
    	{
			return QuestMan.IsAssigned(QuestId.AA2_GetIngredientsAntidoteOnsen);
		}
	}

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "NajadeMechaniclabIdleSpawn";
		var behaviourParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
		// The click dialog is set even when ActiveInStory is false, so it can still be replayed
		// after it has been finished, only without the highlight.
		behaviourParams.OnClickDialog = DialogNames.AA2_NajadeAntidoteOnsen;
		if (ActiveInStory)
		{
			behaviourParams.HighlightOnStart = true;
			behaviourParams.DisableHighlightOnDialog = true;
		}
    }
}
