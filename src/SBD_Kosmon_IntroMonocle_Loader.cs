/*
 * Puts Kosmon in the corridor with the monocle-introduction behaviour; this loader is always
 * active. It is ready once the IntroMonocle dialog is finished and the behaviour has written
 * NextBehaviour. It then switches him to the recipe dialog and the GetRecipe loader, saving his
 * state each time.
 */
using UnityEngine;

public class SBD_Kosmon_IntroMonocle_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
			return GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroMonocle) 
				&& Actor.State.CurrentBehaviourState == GlobalNames.NextBehaviour;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
 			return true;
       }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "KosmonIntroMonocle";
        Actor.State.CurrentBehaviour = "SBD_Kosmon_IntroMonocle";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        Actor.State.CurrentDialog = DialogNames.DA1M1_3_ReceptBananentaart;
        // The behaviour state is cleared so that NextBehaviour from this step does not carry over
        // into the next loader's check.
        Actor.State.CurrentBehaviourState = string.Empty;
		Actor.State.Loader = "SBD_Kosmon_GetRecipe_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
