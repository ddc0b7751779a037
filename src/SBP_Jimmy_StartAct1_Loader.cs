/*
 * Act one start for Jimmy: at his spawn in the colony with no behaviour, and ready to advance once
 * the find-dream-sleepers quest is assigned. While the component is alive it listens for assigned
 * quests, and assigning PA1_ElovTalksFindDreamSleepers makes the actor recheck its loader.
 */
using Lornevel.Story;
using Lornevel;

public class SBP_Jimmy_StartAct1_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Jimmy_CandidateDreamSleeper_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA1_FindDreamSleepers);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "JimmySpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    void Awake() {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy() {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args) {
        // Quests other than this one are ignored.
        if(args.quest.Id == (int)QuestId.PA1_ElovTalksFindDreamSleepers) {
            Actor.ForceLoaderCheck();
        }
    }
}
