/*
 * Runs Speurneus' igloo block hand-out. While AA3_GetWaterproofSuit is assigned, he stands at the
 * beach plastic spot, and a highlighted click dialog gives igloo building blocks and sets the
 * RecycledPlastic condition of AA3_RecyclePlastic. Otherwise he uses the plastic working spawn
 * with no behaviour. Completing AA3_RecyclePlastic makes SBA_Speurneus_StandingAtIgloo_Loader
 * ready.
 */
using Lornevel.Story;

public class SBA_Speurneus_MakingBlocks_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Speurneus_StandingAtIgloo_Loader"; }
    }

    protected override bool ActiveInStory { get { return QuestMan.IsAssigned(QuestId.AA3_GetWaterproofSuit); } }

    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_RecyclePlastic); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SpeurneusShipOnBeachIdleSpawn";

        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "SpeurneusBeachPlasticIdleSpawn";
            var behaviourParam = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParam.OnClickDialog = DialogNames.AA3_SpeurneusGivesIglooBuildingBlocks;
            behaviourParam.HighlightOnStart = true;
            behaviourParam.DisableHighlightOnDialog = true;
            behaviourParam.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            // AddItemToGive takes no count argument, so the blocks are requested by repeating the
            // call four times.
            behaviourParam.ActionsOnDialog.AddItemToGive(ActorId.IglooBuildingBlocks);
            behaviourParam.ActionsOnDialog.AddItemToGive(ActorId.IglooBuildingBlocks);
            behaviourParam.ActionsOnDialog.AddItemToGive(ActorId.IglooBuildingBlocks);
            behaviourParam.ActionsOnDialog.AddItemToGive(ActorId.IglooBuildingBlocks);
            // Sets a condition on AA3_RecyclePlastic, the quest whose completion this loader's
            // readiness and the Sakura loader's QuestCompleted handler both wait on.
            behaviourParam.ActionsOnDialog.SetConditionToComplete(QuestId.AA3_RecyclePlastic, QuestConditions.AA3_RecyclePlastic.RecycledPlastic);
        }
        else
        {
            Actor.State.SpawnPoint = "SpeurneusBeachPlasticWorkingSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
