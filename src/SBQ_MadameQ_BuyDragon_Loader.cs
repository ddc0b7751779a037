/*
 * Places the actor at the initial scene, where clicking plays QA3_MQAankondigingDraakje, which
 * assigns QA3_BuyDragon and forces a loader check. ActiveInStory and IsReadyForNextBehaviour are
 * exact opposites on whether MyQuest is assigned. Assigning it in that dialog therefore flips this
 * loader to ready, and the waiting-for-dragon loader is then stored and saved.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_MadameQ_BuyDragon_Loader 
    : StoryBehaviourLoader
{
    private static readonly QuestId MyQuest = QuestId.QA3_BuyDragon;

    protected override bool ActiveInStory => !GameController.Story.QuestMan.IsAssigned(MyQuest);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(MyQuest);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
        Actor.State.SpawnPoint = "MadameQBuyDragonSpawn";
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.HighlightOnStart = true;
        parms.DisableHighlightOnDialog = true;
        parms.OnClickDialog = DialogNames.QA3_MQAankondigingDraakje;
        parms.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parms.ActionsOnDialog.AddQuestToAssign(MyQuest);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_MadameQ_WaitingTillPlayerHasDragon_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
