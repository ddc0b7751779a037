/*
 * Keeps AlienRudy at the dream machine spawn with the teleport-away behaviour until the saved
 * teleport flag is set. After that the actor has no scene, spawn point or behaviour. Hand-over to
 * the Act 2 loader happens once the current act is above 1.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;


public class SBP_AlienRudy_TeleportAwayAct1_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_AlienRudy_StartAct2_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !SBP_AlienRudy_TeleportAwayAct1.TeleportedAway;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Act 2 or later is ready; act 1 is not.
        get { return GameController.Story.CurrentAct > 1; }
    }

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
            Actor.State.SpawnPoint = "AlienRudyDreamMachineSpawn";
            ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            Actor.State.CurrentBehaviour = "SBP_AlienRudy_TeleportAwayAct1"; 
        }
        else
        {
            Actor.State.CurrentScene = string.Empty;
            Actor.State.SpawnPoint = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
