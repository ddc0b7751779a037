/*
 * Spaceship behaviour while Aras is locked inside. On init it shows the crashed ship, with the
 * door open only if VA3_FreeAras is already completed. It highlights the terminal if the quest is
 * active at init, or later through a QuestAssigned listener. Clicking the terminal while the quest
 * is active opens a pin code panel. A granted code opens the door, completes conditions of two
 * quests in one save request and starts the free-Aras cutscene.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_ArasSpaceship_DoorLocked : StoryBehaviour, ISceneLoadable
{
    /// <summary>
    /// Each quest property queries the quest manager on every read, so it reflects the current
    /// quest state rather than a snapshot.
    /// </summary>
    private bool Assigned
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_FreeAras); }
    }

    private bool Active
    {
        get { return GameController.Story.QuestMan.IsActive(QuestId.VA3_FreeAras); }
    }

    private bool Completed
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.VA3_FreeAras); }
    }

    public bool IsLoadableLoaded { get; private set; }

    public bool UnregisterWhenFinished
    {
        get { return true; }
    }

    private ArasSpaceship spaceship;
    /// <summary>
    /// The ArasSpaceship component on the same object is looked up on first use and cached.
    /// </summary>
    private ArasSpaceship Spaceship
    {
        get
        {
            if (spaceship == null)
            {
                spaceship = GetComponent<ArasSpaceship>();
            }
            return spaceship;
        }
    }

    protected override void DoInit()
    {
        Spaceship.SetState(ArasSpaceship.CrashState.Crashed);
        // Passing Completed means a reload after Aras was freed shows the door already open.
        Spaceship.SetDoor(Completed);
        IsLoadableLoaded = true;

        // If the quest is not yet assigned, this waits for the assignment message. If it is
        // assigned but no longer active, for example completed, the highlight stays off.
        if (!Assigned)
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }
        else if (Active)
        {
            Spaceship.ToggleTerimnalHighlight(true);
        }
    }

    private void OnDestroy()
    {
        // This mirrors DoInit's subscription. If the quest was assigned in the meantime,
        // OnQuestAssigned has already removed the listener.
        if (!Assigned)
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.VA3_FreeAras)
        {
            // Unsubscribing on the first matching assignment makes the highlight switch on only
            // once.
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            Spaceship.ToggleTerimnalHighlight(true);
        }
    }

    private void OnTerminalClicked()
    {
        // Clicks are ignored unless the quest is active, for example before assignment or after
        // completion.
        if (!Active) return;

        MonoSingleton<UIController>.Instance.OpenPanel("PinCodePasswordPanel", p =>
        {
            if ((p as PinCodePasswordPanelController).AccessGranted)
            {
                Spaceship.ToggleTerimnalHighlight(false);
                Spaceship.SetDoor(true);
                
                QuestManager questMan = GameController.Story.QuestMan;
                // One StateSaveRequest gathers both condition completions so that Execute saves
                // them together.
                StateSaveRequest ssr = new StateSaveRequest();
                
                questMan.CompleteCondition(QuestId.VA3_FreeAras, QuestConditions.VA3_FreeAras.FreedAras, ssr);
                // Freeing Aras also satisfies the FoundDad condition of VA1_HelpSpeurneusDad.
                questMan.CompleteCondition(QuestId.VA1_HelpSpeurneusDad, QuestConditions.VA1_HelpSpeurneusDad.FoundDad, ssr);
                
                ssr.Execute();
                
                UIController.StartCutscene(GlobalNames.VA3FreeArasCutscene);
            }
        });
    }
}
