/*
 * Places MadameQ at the dream machine spawn in Ndoto Koloni with no behaviour. It hands off to the
 * office-telepolser loader once the telepolser quest is assigned. Awake subscribes to
 * quest-assigned messages and OnDestroy removes that subscription, so assigning that quest
 * reinitializes the actor at once.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_MadameQ_StartAct2_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_MadameQ_SaysYouCanGetTelepolserFromOffice_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA2_GetTelepolserForElov); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "MadameQDreamerDreamMachineSpawn";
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
        // Other quest assignments are ignored; only the quest that IsReadyForNextBehaviour checks
        // triggers a reinitialization.
        if (args.quest.Id == (int)QuestId.PA2_GetTelepolserForElov)
        {
            Actor.ForceInitialize();
        }
    }
}
