/// <summary>
/// Places MadameQ at the lama-feeding spawn in Jangwa with no behaviour and the act 2 speech
/// oneliner group until the story act is above 2. SetNextStoryState restores the default oneliner
/// group before the base hand-off to the act 3 loader, so the act 2 lines do not carry over.
/// </summary>
public class SBP_MadameQ_WithLamas_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_MadameQ_StartAct3_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 2; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "MadameQFeedingLamaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = NPCMemory.StartAct2Speech;
    }

    public override void SetNextStoryState()
    {
        Actor.State.OnelinerGroup = NPCMemory.DefaultSpeech;
        base.SetNextStoryState();
    }
}
