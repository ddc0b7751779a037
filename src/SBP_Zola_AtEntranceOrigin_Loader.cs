/*
 * Places the actor at the entrance origin spawn in Jismondi with no behaviour. It reports ready
 * once dialog PA5_SpeurneusInvitesYouToCyrimexschool has finished, and then hands over to the
 * end-party loader.
 */
using Lornevel.Story;

public class SBP_Zola_AtEntranceOrigin_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpeurneusInvitesYouToCyrimexschool);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return typeof(SBP_Zola_EndParty_Loader).ToString();
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "ZolaEntranceOriginSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
