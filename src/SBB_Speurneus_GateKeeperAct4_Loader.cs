/*
 * Loader for Speurneus around the end of act 4. Up to act 4 it places him at the spybond ruin gate
 * with the gatekeeper behaviour. Once the current act passes 4, it reports ready and hands over to
 * the kobold mission loader.
 */
using Lornevel.Story;

public class SBB_Speurneus_GateKeeperAct4_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.CurrentAct <= 4; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 4; }
    }

    public override void SetActiveStoryState()
    {
        // Each field branches on ActiveInStory: act 4 or lower gives the ruin scene, gatekeeper
        // spot and gatekeeper behaviour; a later act gives the office scene, sick spawn and sick
        // idle behaviour; the dialog is set the same in both cases.
        Actor.State.CurrentScene = ActiveInStory ? GlobalNames.BoomenieSpybondRuinSceneName : GlobalNames.KosmonOfficeSceneName;
        Actor.State.CurrentDialog = DialogNames.BA4_SpeurneusGateKeeper;
        Actor.State.SpawnPoint = ActiveInStory ? "SpeurneusGateKeeper" : "SpeurneusSickSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Speurneus_GateKeeperAct4" : "SBB_Sp0rn0s_SickIdle";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Sp0rn0s_MissionKobolds_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
