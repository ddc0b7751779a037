/*
 * In the refectorium, the hamster waits at its talk spawn with the ingredients behaviour until the
 * potion quest is completed. After that it returns to cooking with no behaviour, until act 4 or
 * later.
 */
using Lornevel.Story;

public class SBA_HapHamster_WaitingForHorribleIngredients_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_HapHamster_StartAct4_Loader";

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.AA3_MakeHorriblePotion);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        // Spawn and behaviour switch together, so the talk spawn always comes with the interactive
        // behaviour.
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "HapHamsterTalkSpawn";
            Actor.State.CurrentBehaviour = "SBA_HapHamster_WaitingForHorribleIngredients";
        }
        else
        {
            Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
