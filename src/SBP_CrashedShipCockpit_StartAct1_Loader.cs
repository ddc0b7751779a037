/*
 * Keeps the crashed ship cockpit in PlanetapieJangwa at its spawn. Its click behaviour is attached
 * only while Zola's saved run-away flag is unset. IsReadyForNextBehaviour always returns false
 * here.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;


public class SBP_CrashedShipCockpit_StartAct1_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Zola);
            // FindActorByObjectId must resolve Zola, because the result is used without a check.
            return !actor.State.GetBool(SBP_Zola_StartAct1.RunAwayParameter);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "CrashedShipCockpitSpawn";
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBP_CrashedShipCockpit_StartAct1" : string.Empty;
    }
}
