/*
 * Witch loader between the ingredient quest and the act-3 cutscene: she stands highlighted at
 * HeksHellehemelsSpawn with the gatekeeper dialog and the SBQ_HeksHellehemels_Gatekeeper
 * behaviour, which starts the timelock. It is ready when that timelock has passed and
 * QuestMan.IsCompleted accepts the listed act-3 quests. It then moves to
 * SBQ_HeksHellehemels_CutsceneAct3_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_HeksHellehemels_Gatekeeper_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// The ten quests passed to QuestMan.IsCompleted by IsReadyForNextBehaviour.
    /// </summary>
    public static readonly QuestId[] questieAct3Quests = new[]
    {
        QuestId.QA3_HelpWitch,
        QuestId.QA3_BuyDragon,
        QuestId.QA3_FindSecrets,
        QuestId.QA3_FixCrown,
        QuestId.QA3_HelpGoatGies,
        QuestId.QA3_HelpPrincess,
        QuestId.QA3_HelpZarek,
        QuestId.QA3_MakeDroedelbath,
        QuestId.QA3_NurseDragon,
        QuestId.QA3_SavePrincess
    };

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return MonoSingleton< TimelockManager >.Instance.IsTimelockPassed( TimeLockId.QA3_HeksHellehemels ) && GameController.Story.QuestMan.IsCompleted( questieAct3Quests ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsSpawn";

        var p = ApplyBehaviourParameters< DefaultStoryBehaviourParameters >();
        p.OnClickDialog = DialogNames.QA3_HeksGatekeeper;
        p.HighlightOnStart = true;

        Actor.State.CurrentBehaviour = "SBQ_HeksHellehemels_Gatekeeper";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_HeksHellehemels_CutsceneAct3_Loader";
        Lornevel.Story.StateSaveRequest.SaveState( Actor.State );
    }
}
