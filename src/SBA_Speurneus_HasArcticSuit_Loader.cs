/*
 * Keeps Speurneus at the qulliq spawn with no behaviour. The assignment of AA4_GetRemoteAndCanoe
 * makes him ready for the canoe loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_HasArcticSuit_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_FindsCanoe_Loader);
    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_GetRemoteAndCanoe);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SpeurneusQulliqIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    /// <summary>
    /// Called only for AA4_GetRemoteAndCanoe, the quest whose assignment IsReadyForNextBehaviour
    /// checks. Other assignments are ignored.
    /// </summary>
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA4_GetRemoteAndCanoe)
        {
            Actor.ForceInitialize();
        }
    }
}
