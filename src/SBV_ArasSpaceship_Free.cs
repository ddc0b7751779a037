/*
 * Last spaceship behaviour: on init it sets the ArasSpaceship component to the freed state and
 * marks itself loaded, with no further interaction.
 */
using Lornevel.Story;

public class SBV_ArasSpaceship_Free : StoryBehaviour, ISceneLoadable
{
    public bool IsLoadableLoaded { get; private set; }

    public bool UnregisterWhenFinished
    {
        get { return true; }
    }

    private ArasSpaceship spaceship;
    private ArasSpaceship Spaceship
    {
        get
        {
            if (spaceship == null)
            {
                spaceship = GetComponent<ArasSpaceship>();
            }
            return spaceship;
        }
    }

    protected override void DoInit()
    {
        Spaceship.SetState(ArasSpaceship.CrashState.Freed);
        // IsLoadableLoaded becomes true only after the state has been set.
        IsLoadableLoaded = true;
    }
}
