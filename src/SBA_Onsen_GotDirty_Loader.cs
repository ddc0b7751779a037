/*
 * Puts the onsen on the cosmic mountain into its dirty behaviour and moves to the sample-taking
 * loader once the onsen cleaning quest is assigned. Awake subscribes to quest assignments, so
 * assigning that quest calls Actor.ForceLoaderCheck at once. OnDestroy removes the handler.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class SBA_Onsen_GotDirty_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBA_Onsen_TakeSample_Loader"; } }

	const QuestId triggerQuest = QuestId.AA2_ClearWaterOnsen;

    public override bool IsReadyForNextBehaviour
    {
        get
        {
			return QuestMan.IsAssigned(triggerQuest);
		}
	}

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "OnsenSpawn";
        var behParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // SBA_Onsen_IsDirty makes the attached onsen dirty during its init.
        Actor.State.CurrentBehaviour = "SBA_Onsen_IsDirty";
    }
    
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
        if (args.quest.Id == (int)QuestId.AA2_ClearWaterOnsen)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
