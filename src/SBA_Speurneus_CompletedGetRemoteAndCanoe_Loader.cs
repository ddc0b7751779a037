/*
 * Keeps Speurneus idle at the beach ship spawn in AquarieCosmicMountain with no behaviour. It is
 * ready for the math formula loader once AA4_SaveBalthasar is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Speurneus_CompletedGetRemoteAndCanoe_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => nameof(SBA_Speurneus_WantsYouToFindMathFormula_Loader);
    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_SaveBalthasar);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SpeurneusShipOnBeachIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    private void Awake()
    {
        // The listener lives from Awake to OnDestroy.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // The quest id is an int, so the enum is cast to compare. Only the assignment of
        // AA4_SaveBalthasar, the same check IsReadyForNextBehaviour makes, calls ForceInitialize.
        if (args.quest.Id == (int)QuestId.AA4_SaveBalthasar)
        {
            Actor.ForceInitialize();
        }
    }
}
