using Lornevel.Story;

/// <summary>
/// Loader for the Mortar before first generated dialog in Act 3.
/// Wait for quest MakeEldur to be assigned.
/// </summary>
public class SBP_Mortar_StartAct3_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Without a quest the mortar stays inert; assigning PA3_MakeEldur moves it to the accepting
    /// loader.
    /// </summary>
    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA3_MakeEldur);

    protected override string NextStoryStateLoader => nameof(SBP_Mortar_AcceptEldurIngredients_Loader);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = "MortarSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
