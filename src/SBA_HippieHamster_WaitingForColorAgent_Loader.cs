/*
 * Until the colour agent quest is completed, the hamster at the bar on Cosmic Mountain takes the
 * rainbow colour agent. That trade removes it, gives rainbow lemonade and completes the quest
 * condition. Once the quest is done, its behaviour is cleared. It waits here until act 4 or later.
 */
using Lornevel.Story;

public class SBA_HippieHamster_WaitingForColorAgent_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_HippieHamster_StartAct4_Loader";

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.AA3_GetRainbowColorAgent);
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
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";

        if (ActiveInStory)
        {
            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.AA3_HippieOnClickRainbowColorAgent;
            behaviourParameters.UseIconItem = ActorId.RainbowColorAgent;

            // These three actions are run together by the behaviour's
            // Parameters.ActionsOnItem.Execute after the success dialog.
            behaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.RainbowColorAgent);
            behaviourParameters.ActionsOnItem.AddItemToGive(ActorId.RainbowLemonade);
            behaviourParameters.ActionsOnItem.SetConditionToComplete(QuestId.AA3_GetRainbowColorAgent, QuestConditions.AA3_GetRainbowColorAgent.GotColorAgent);

            Actor.State.CurrentBehaviour = "SBA_HippieHamster_WaitingForColorAgent";
        }
        else
        {
            // The spawn is still set above, so the hamster stays at the bar, just without any
            // interaction.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
