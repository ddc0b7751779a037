/*
 * Idle abyss state for Polpo after the antidote hand-over, with no behaviour, until the get-harp
 * quest is assigned and the first octopuzzle loader follows.
 */
using Lornevel.Story;

public class SBA_Polpo_AntidoteCompleted_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA1_GetHarp); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";

        Actor.State.CurrentBehaviour = string.Empty;
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Polpo_OctopuzzleOne_Loader).Name; }
    }
}
