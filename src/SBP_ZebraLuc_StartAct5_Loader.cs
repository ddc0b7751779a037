/*
 * Places the actor at its cannon spawn in Jismondi with no behaviour, and it never reports ready.
 * The one-liner group is 0 before act 6 and 1 from act 6 on; for example, act 5 gives 0.
 */
using Lornevel.Story;

public class SBP_ZebraLuc_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "ZebraLucCorrectInCannonSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = GameController.Story.CurrentAct < 6
            ? 0
            : 1;
    }
}
