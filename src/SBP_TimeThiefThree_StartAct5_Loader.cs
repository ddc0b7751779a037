/*
 * Loader step that clears the actor's scene, spawn point and behaviour to empty strings. It
 * reports ready once quest PA5_StopArmyTimeThieves is assigned, and then names the minigame loader
 * as its successor.
 */
using Lornevel.Story;

public class SBP_TimeThiefThree_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.PA5_StopArmyTimeThieves);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return typeof(SBP_TimeThiefThree_StartMinigame_Loader).ToString();
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = string.Empty;
        Actor.State.SpawnPoint = string.Empty;
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
