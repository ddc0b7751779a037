using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Unfrozen zebra, which moves to refusing help once the father-fetching quest is assigned.
/// </summary>
public class SBP_BlackZebra_Unfrozen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBP_BlackZebra_RefusesHelp_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA4_FetchFatherLukeSkywalker); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "BlackZebraSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    /// <summary>
    /// ▪ Quest start trigger: SBP_BlackZebra_Unfrozen_Loader subscribes to messages and waits for the message with 
    /// the id, 421, to trigger, so it can force itself and advance to the next loader behaviour in sequence,
    /// SBP_BlackZebra_RefusesHelp_Loader.
    /// </summary>
    private void Awake() { Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned); }

    private void OnDestroy() { Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned); }

    /// <summary>
    /// This branch depends on PA4_FetchFatherLukeSkywalker, unlike the water-bag trigger the others
    /// use.
    /// </summary>
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA4_FetchFatherLukeSkywalker)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
