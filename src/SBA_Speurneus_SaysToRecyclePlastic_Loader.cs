/*
 * Parks Speurneus in the Etcetera scene with no spawn point or behaviour until the recycle-tools
 * quest is completed, then hands off to the making-blocks loader.
 */
using Lornevel.Story;

public class SBA_Speurneus_SaysToRecyclePlastic_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return typeof(SBA_Speurneus_MakingBlocks_Loader).Name; } }
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_GetRecycleTools); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }

    public override void SetNextStoryState()
    {
        // Replaces the Sp0rn0sDiving prefab set by the drink loader before the base method moves
        // on to the next state.
        Actor.State.Prefab = "Sp0rn0s";
        base.SetNextStoryState();
    }
}
