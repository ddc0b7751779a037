/*
 * Keeps the stonefish out of the way in the Cave of Hydira, with no behaviour, until act 4 or
 * later, then hands off to the act 4 loader.
 */
using Lornevel.Story;

public class SBA_Stonefish_CursesHimself_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return typeof(SBA_Stonefish_StartAct4_Loader).Name; } }
    protected override bool ActiveInStory { get { return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA3_GetRainbowColorAgent).Equals(false); } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
        Actor.State.SpawnPoint = "StoneFishOutofthewayIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        // Oneliner group 1 while the rainbow colour agent quest is unassigned, otherwise 0.
        Actor.State.OnelinerGroup = ActiveInStory ? 1 : 0;
    }
}
