/*
 * Keeps the fire lit in the origin scene until the Keep Fire Burning quest is assigned, then names
 * the item-receiving loader as next.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_OriginalFire_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.PA3_KeepFireBurning);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_OriginalFire_ReceiveKeepFireBurningItems_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaOrigin;
        Actor.State.SpawnPoint = "OriginalFireSpawn";
        Actor.State.CurrentBehaviour = nameof(SBP_OriginalFire_StartAct3);
    }

    void Awake()
    {
        // Forces a loader evaluation the moment that quest is assigned, so the ready check runs
        // again right then; OnDestroy removes the listener.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        // quest.Id is an int, so the enum is cast for the comparison.
        if (args.quest.Id == (int)QuestId.PA3_KeepFireBurning)
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
    }
}
