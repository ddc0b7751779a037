/*
 * Story loader for the first grandfather behaviour: it chooses the actor's scene and spawn point,
 * reports when the behaviour is done, and hands over to the second grandfather behaviour's loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBD_Kosmon_FamousGrandfather1_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // True only after the behaviour writes NextBehaviour, which happens when its walk
            // toward the principal office ends.
            return Actor.State.CurrentBehaviourState == GlobalNames.NextBehaviour;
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
        if (ActiveInStory)
        {
            // Once the dialog has ended, the saved state is "gotoprincipaloffice" and the actor
            // resumes in the corridor; otherwise it starts at its spawn point in the Initia scene.
            if (Actor.State.CurrentBehaviourState == SBD_Kosmon_FamousGrandfather1.StateGoToPrincipalOffice)
            {
                Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
                Actor.State.SpawnPoint = SBD_Kosmon_FamousGrandfather1.InitiaOutSpawnpoint;
            }
            else
            {
                Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
                Actor.State.SpawnPoint = "KosmonFamousGrandfatherSpawn";
            }
            Actor.State.CurrentBehaviour = "SBD_Kosmon_FamousGrandfather1";
        }
        else
        {
            Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
            Actor.State.SpawnPoint = "KosmonFamousGrandfatherSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
        StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        // Clearing the behaviour state makes the next behaviour's DoInit start in WaitForPlayer,
        // since an empty value differs from NextBehaviour.
        Actor.State.CurrentDialog = DialogNames.FamousGrandfather2;
        Actor.State.CurrentBehaviourState = string.Empty;
        Actor.State.Loader = "SBD_Kosmon_FamousGrandfather2_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
