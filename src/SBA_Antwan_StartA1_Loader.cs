/*
 * Clears Antwan's scene and spawn point, then hands over to the stonefish-quest loader once the
 * stonefish antidote quest is completed.
 */
using Lornevel.Story;

public class SBA_Antwan_StartA1_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA1_GetAntidoteStonefish);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
    }
    
    protected override string NextStoryStateLoader => "SBA_Antwan_GivesQuestMoveStonefish_Loader";
}
