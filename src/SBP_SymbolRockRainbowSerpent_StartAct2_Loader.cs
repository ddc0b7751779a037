/*
 * First act-two state of the Rainbow Serpent rock. It places the rock in Jangwa with the inert
 * StartAct2 behaviour. It moves on to the active loader once PA2_FindRainbowSerpent is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_SymbolRockRainbowSerpent_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_SymbolRockRainbowSerpent_Active_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.PA2_FindRainbowSerpent);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "SymbolRockRainbowSerpentSpawn";
        Actor.State.CurrentBehaviour = "SBP_SymbolRockRainbowSerpent_StartAct2";
    }

    /// <summary>
    /// The listener is added here and removed in OnDestroy. An assignment made while the scene runs
    /// therefore triggers a loader check at once, instead of waiting for the next evaluation.
    /// </summary>
    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA2_FindRainbowSerpent)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
