/*
 * Keeps Speurneus wet at the ice dino spawn with no behaviour. The assignment of AA4_LightQulliq
 * makes him ready for SBA_Speurneus_WaitingOnQulliq_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_InFrontOfIceWalls_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_WaitingOnQulliq_Loader);
    /// <summary>
    /// Reads the Assigned flag of the quest object directly, rather than calling IsAssigned as the
    /// other loaders do.
    /// </summary>
    public override bool IsReadyForNextBehaviour => QuestMan.GetQuest(QuestId.AA4_LightQulliq).Assigned;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SpeurneusIceDinoWetSpawn";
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

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Responds only to AA4_LightQulliq, the same quest that readiness checks.
        if (args.quest.Id == (int)QuestId.AA4_LightQulliq)
        {
            Actor.ForceInitialize();
        }
    }
}
