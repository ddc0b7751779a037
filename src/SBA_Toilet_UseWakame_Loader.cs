/*
 * Final toilet state. While AA3_FindSeaCow is not completed, the occupied toilet accepts the
 * Wakame item, which removes it and completes the FoundSeaCow condition. After that quest is
 * completed, the plain toilet shows with SB_NoOnelinersBehaviour. It has no next loader, and
 * completion of AA3_GrowWakame re-initialises the actor.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Toilet_UseWakame_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return QuestMan.IsCompleted(QuestId.AA3_FindSeaCow).Equals(false); } }
    /// <summary>
    /// Never ready, so this loader is not left once it is reached.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return false; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "ToiletPortAquasSpawn";

        if (ActiveInStory) {
            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.AA3_SeaCowOnClickWakame;
            // The item set here goes with OnItemDialog and ActionsOnItem below.
            behaviourParameters.UseIconItem = ActorId.Wakame;
            behaviourParameters.OnItemDialog = DialogNames.AA3_SeaCowUseIconWakame;
            // The Wakame is taken out of the inventory in the same step that completes the sea cow
            // condition.
            behaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.Wakame);
            behaviourParameters.ActionsOnItem.SetConditionToComplete(QuestId.AA3_FindSeaCow, QuestConditions.AA3_FindSeaCow.FoundSeaCow);
            Actor.State.Prefab = "ToiletOccupied";
        }
        else {
            Actor.State.CurrentBehaviour = typeof(SB_NoOnelinersBehaviour).Name;
            // The prefab changes from ToiletOccupied to Toilet once the sea cow quest is
            // completed.
            Actor.State.Prefab = "Toilet";
        }
    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted(QuestMessageArgs args)
    {
        // Other quest completions are ignored.
        if (args.quest.Id == (int)QuestId.AA3_GrowWakame) {
            Actor.ForceInitialize();
        }
    }
}
