/// <summary>
/// Places the first fopstaartje at its cosmic mountain panic spawn with no behaviour, moving to the
/// recycle-plastic loader once the save-fopstaartjes quest is completed.
/// </summary>
public class SBA_FopstaartjeOne_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_FopstaartjeOne_GiveQuestRecyclePlastic_Loader"; } }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_SaveFopstaartjes);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "NPC_Stokstaart1CosmicPanicSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

}
