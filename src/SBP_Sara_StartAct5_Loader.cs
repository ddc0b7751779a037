/*
 * Places this actor at the dream lab spawn in Ndoto Koloni; its ready check reads the same
 * finished dialog as the Oculientje and Speurneus states, so all three become ready for their
 * end-party loaders at the same moment.
 */
using Lornevel.Story;
using System;
using UnityEngine;

/// <summary>
/// Moves to the party state once the Speurneus invitation dialog finishes.
/// </summary>
public class SBP_Sara_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpeurneusInvitesYouToCyrimexschool); } }

    protected override string NextStoryStateLoader { get { return "SBP_Sara_EndParty_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "SaraDreamlabSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
    }
}
