/// <summary>
/// Lets Sibold give out AA3_GetSnowMonkeysOut from the Onsen jacuzzi. While the quest is
/// unassigned, a highlighted click dialog assigns it and the SBA_Sibold_GiveQuestGetSnowMonkeysOut
/// behaviour runs; that behaviour's after-dialog step calls Actor.ForceInitialize. Once the quest
/// is assigned, the actor gets the beach working spawn and no behaviour. Act 4 makes
/// SBA_Sibold_StartAct4_Loader ready.
/// </summary>
public class SBA_Sibold_GiveQuestGetSnowMonkeysOut_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Sibold_StartAct4_Loader"; }
    }
    protected override bool ActiveInStory { get { return !QuestMan.IsAssigned(QuestId.AA3_GetSnowMonkeysOut); } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct >= 4; } }

    public override void SetActiveStoryState ()
    {
        // The scene is the same in both branches; only the spawn and behaviour differ.
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;

        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "SiboldOnsenJacuzziSpawn";
            var behaviourParam = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParam.OnClickDialog = DialogNames.AA3_SiboldGivesQuestGetSnowmonkeysOut;
            behaviourParam.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_GetSnowMonkeysOut);
            behaviourParam.HighlightOnStart = true;
            behaviourParam.DisableHighlightOnDialog = true;
            Actor.State.CurrentBehaviour = "SBA_Sibold_GiveQuestGetSnowMonkeysOut";
        }
        else
        {
            Actor.State.SpawnPoint = "SiboldBeachWorkingSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
