/*
 * Keeps Polpo out of every scene, with no spawn point or behaviour. It reports ready for the
 * back-in-abyss loader only when the trinket deposit spot's "trinketsgiven" number, cast to int,
 * equals exactly five.
 */
using UnityEngine;

public class SBA_Polpo_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Polpo_BackInAbyss_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return (int)GameController.Story.ActorMan.GetActorByStateId(Lornevel.Story.InstanceIds.TrinketDepositSpot).State.GetNumber("trinketsgiven") == 5; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
