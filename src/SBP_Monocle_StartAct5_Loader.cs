/*
 * Places Monocle at a fixed spawn with no behaviour until the Cyrimex-school invitation dialog has
 * finished, then hands over to the end-party loader.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Monocle_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Checks dialog progress rather than a quest state.
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpeurneusInvitesYouToCyrimexschool);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Monocle_EndParty_Loader";
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "MonocleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
