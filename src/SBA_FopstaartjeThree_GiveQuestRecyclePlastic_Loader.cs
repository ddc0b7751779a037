/// <summary>
/// Parks the third fopstaartje at a beach idle spawn on the cosmic mountain with the no-oneliners
/// behaviour; it never reports readiness to advance.
/// </summary>
public class SBA_FopstaartjeThree_GiveQuestRecyclePlastic_Loader : StoryBehaviourLoader
{

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "NPC_Stokstaart3BeachIdle1Spawn";
        Actor.State.CurrentBehaviour = "SB_NoOnelinersBehaviour";
    }

}
