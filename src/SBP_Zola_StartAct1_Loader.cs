/// <summary>
/// Places Zola at her Jangwa spawn with the start-of-act-1 behaviour and a parameter object left at
/// its defaults. It is ready for the flown-away loader once her run-away flag is set.
/// </summary>
public class SBP_Zola_StartAct1_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour {
        get {
            return Actor.State.GetBool (SBP_Zola_StartAct1.RunAwayParameter); 
        }
    }

    protected override string NextStoryStateLoader {
        get {
            return ("SBP_Zola_FlownAway_Loader");
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "ZolaSpawn";

        this.ApplyBehaviourParameters <DefaultStoryBehaviourParameters> ();
        Actor.State.CurrentBehaviour = "SBP_Zola_StartAct1";
    }
}
