/*
 * Holds the actor at MadameQBuyDragonSpawn in the initial scene with QA3_MQAankondigingDraakje
 * until QA3_BuyDragon is completed. ActiveInStory and readiness are opposites on that quest, and
 * the nurse-mission loader comes next.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;
using UnityEngine.Assertions;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_MadameQ_WaitingTillPlayerHasDragon_Loader 
    : StoryBehaviourLoader
{
    private static readonly QuestId MyQuest = QuestId.QA3_BuyDragon;

    protected override bool ActiveInStory => !GameController.Story.QuestMan.IsCompleted(MyQuest);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(MyQuest);

    public override void SetActiveStoryState()
    {
        // Scene and spawn differ per branch, so each branch sets its own. Once the quest is done,
        // the actor moves to the office scene's Inspect spawn with no behaviour.
        if (!ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
            Actor.State.SpawnPoint = "Inspect";
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }
        Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
        Actor.State.SpawnPoint = "MadameQBuyDragonSpawn";
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.OnClickDialog = DialogNames.QA3_MQAankondigingDraakje;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_MadameQ_GiveMissionNurseDragon_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
