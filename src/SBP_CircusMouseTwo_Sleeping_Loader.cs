/*
 * Places the second circus mouse asleep in PlanetapieJismondi, at its sleeping spawn with the
 * no-oneliners behaviour, and keeps it there until the current act passes 4, when the act 5 loader
 * takes over.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_CircusMouseTwo_Sleeping_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_CircusMouseTwo_StartAct5_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "CircusMouseTwoSleepingSpawn";
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }
}
