/*
 * Leaves the actor at SiboldSpawn in the village with only the QA4_SiboldMoe dialog. ActiveInStory
 * is always true and readiness is act-based: act 4 keeps this loader, while act 5 or later stores
 * the gold-foil loader.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_Sibold_Tired_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory 
        => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "SiboldSpawn";
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.OnClickDialog = DialogNames.QA4_SiboldMoe;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Sibold_GoldForGoldFoil_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
