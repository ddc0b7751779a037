// Aras is nog wachtende tot de missiestenen worden gebrachten (op voorwaarde dat quest nog niet succesvol werd afgerond)
public class SBV_Aras_WaitingForFuelStones_Loader : StoryBehaviourLoader
{
    #region StoryBehaviourLoader implementation

    protected override string NextStoryStateLoader
    {
        get
        {
            // Loader that follows once VA5_FillFueltank is completed.
            return "SBV_Aras_OnParty_Loader";
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            // Active until VA5_MakeFuel is completed; after that Aras stays in the scene without a
            // behaviour.
            return !QuestMan.IsCompleted(QuestId.VA5_MakeFuel);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Advances only when the fuel tank quest is completed, whatever the VA5_MakeFuel
            // state.
            return QuestMan.IsCompleted(QuestId.VA5_FillFueltank);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieRocketInterior;
        // Both branches use the same spawn point; they differ only in whether the waiting
        // behaviour is attached.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.SpawnPoint = "ArasSpawn";
        }
        else
        {
            Actor.State.SpawnPoint = "ArasSpawn";
            Actor.State.CurrentBehaviour = "SBV_Aras_WaitingForFuelStones";
        }
    }

    #endregion

    #region MonoBehaviour implementation

    private void Awake()
    {
        // Subscribes for the actor's whole lifetime; OnDestroy removes the listener.
        Lornevel.Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(Lornevel.Story.QuestMessageArgs args)
    {
        // Quest ids arrive as int, so the enum is cast before comparing.
        if (args.quest.Id == (int)QuestId.VA5_FillFueltank)
        {
            // Forces the loader check as soon as the quest completes, which lets
            // IsReadyForNextBehaviour switch Aras to the party loader.
            Actor.ForceLoaderCheck();
        }
    }

    #endregion
}
