/*
 * Keeps MadameQ in the office until the Wasilango quest is assigned, then in the dream lab, with
 * no behaviour in either case. Hands over to the end-party loader once the invitation dialog has
 * finished.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_MadameQ_WaitingForWasilangos_Loader : StoryBehaviourLoader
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
            return "SBP_MadameQ_EndParty_Loader";
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            // Here active means the quest is not yet assigned, whereas several other loaders here
            // test for completion.
            return !QuestMan.IsAssigned(QuestId.PA5_GetWasilangos);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = ActiveInStory ? GlobalNames.PlanetapieOfficeSpybond : GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = ActiveInStory ? "MadameQSpawn" : "MadameQDreamLabSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
