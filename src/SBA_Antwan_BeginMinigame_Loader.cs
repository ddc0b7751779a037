/// <summary>
/// Antwan's stage for the turtle minigame. It is active once the four AA5 quests for the ice river,
/// the baby dragon, the monkey and Terra Magnetica are all completed. It places him at the beach
/// spawn, highlights him only while active and sets SBA_Antwan_BeginMinigame as his behaviour. It
/// moves to the completion loader once AA5_GetBabyTurtlesToSea is completed.
/// </summary>
public class SBA_Antwan_BeginMinigame_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Antwan_MinigameComplete_Loader);

    protected override bool ActiveInStory => QuestMan.IsCompleted(QuestId.AA5_PurifyIceRiver)
                                             && QuestMan.IsCompleted(QuestId.AA5_RescueBabyDragon)
                                             && QuestMan.IsCompleted(QuestId.AA5_QuestionMysteriousMonkey)
                                             && QuestMan.IsCompleted(QuestId.AA5_GetTerraMagnetica);

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.AA5_GetBabyTurtlesToSea);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "AntwanBeachIdleLandSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        parameters.OnClickDialog = DialogNames.AA5_AntwanGatekeeper;
        parameters.HighlightOnStart = ActiveInStory;
        Actor.State.CurrentBehaviour = nameof(SBA_Antwan_BeginMinigame);
    }
}
