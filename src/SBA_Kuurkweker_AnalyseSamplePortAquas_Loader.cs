using Lornevel.Story;

public class SBA_Kuurkweker_AnalyseSamplePortAquas_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Key shared with the behaviour, which sets it when the sample is handed over.
    /// </summary>
    public const string receivedSampleProp = "ReceivedFountainSample";

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Ready only after the behaviour has stored the received flag; the flag is not set by
            // this loader.
            return Actor.State.GetBool(receivedSampleProp);
        }
    }

    protected override string NextStoryStateLoader => "SBA_Kuurkweker_DoneAnalysing_Loader";

    /// <summary>
    /// Places the scientist in the aquatic lab, where using the Port Aquas sample swaps it for an
    /// empty sheet and completes the analyse condition.
    /// </summary>
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "KuurkwekerSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.UseIconItem = ActorId.SamplePortAquas;
        behaviourParams.ActionsOnItem.AddItemToGive(ActorId.EmptySheet);
        behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.SamplePortAquas);
        behaviourParams.ActionsOnItem.SetConditionToComplete(QuestId.AA3_AnalyseSamplePortAquas, QuestConditions.AA3_AnalyseSamplePortAquas.AnalysedSpample);
        // The loader is not forced after the item is used.
        behaviourParams.ForceLoaderOnItem = false;

        Actor.State.CurrentBehaviour = "SBA_Kuurkweker_AnalyseSamplePortAquas";
    }
}
