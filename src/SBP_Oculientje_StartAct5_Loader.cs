/*
 * Places the actor at its Jangwa spawn with no behaviour. It names SBP_Oculientje_EndParty_Loader
 * as next once the PA5_SpeurneusInvitesYouToCyrimexschool dialog is finished, which is the same
 * dialog that advances Speurneus.
 */
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Oculientje_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpeurneusInvitesYouToCyrimexschool); } }

    protected override string NextStoryStateLoader { get { return "SBP_Oculientje_EndParty_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "OculientjeSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
