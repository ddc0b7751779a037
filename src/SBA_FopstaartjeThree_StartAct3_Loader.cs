/// <summary>
/// Places the third fopstaartje at a cosmic mountain spawn with no behaviour, moving to its
/// recycle-plastic loader once the save-fopstaartjes quest is completed.
/// </summary>
public class SBA_FopstaartjeThree_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_FopstaartjeThree_GiveQuestRecyclePlastic_Loader"; } }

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
        Actor.State.SpawnPoint = "NPC_Stokstaart3CosmicSnuffelenSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

}
