/*
 * Starts the final standoff with the army of time thieves, listening for trigger entries from
 * Awake onward. Entering the named battle trigger, after ConvinceKosmon is completed and while
 * StopArmyTimeThieves is not yet assigned, sets TriggeredStandoff, broadcasts a standoff message
 * and starts Morten's dialog. When a dialog ends, a climax cutscene plays. When the cutscene
 * finishes, the quest is assigned and saved, and the third time thief battle starts.
 */
using Lornevel;
using Lornevel.Story;

public class StopArmyTimeThievesMonitor : QuestMonitor
{
    public static readonly string mortenBattleTriggerName = "MortenArmyTimeThievesTrigger";
    public static readonly string finalStandoffTriggered = "FinalStandoffTriggered";

    public StopArmyTimeThievesMonitor()
    {
    }

    /// <summary>
    /// Static, so other code can read it without a reference to this monitor; only
    /// TriggerFinalStandoff sets it, and nothing here resets it.
    /// </summary>
    public static bool TriggeredStandoff
    {
        get;
        private set;
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.TimeThiefThree };
        }
    }

    protected void Awake()
    {
        Messenger.AddListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
    }

    protected void OnDestroy()
    {
        Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnTriggerEntered(TriggerMessageArgs args)
    {
        if (args.triggerGameObject.name == mortenBattleTriggerName)
        {
            if (QuestMan.IsCompleted(QuestId.PA3_ConvinceKosmon))
            {
                // The assigned check stops the standoff from running again once the quest has been
                // handed out.
                if (!QuestMan.IsAssigned(QuestId.PA5_StopArmyTimeThieves))
                {
                    TriggerFinalStandoff();
                }
            }
        }
    }

    private void TriggerFinalStandoff()
    {
        TriggeredStandoff = true;
        Messenger.Broadcast(finalStandoffTriggered, new FinalStandoffArgs());
        // The listener is added before StartDialog so that the end of the dialog being started is
        // not missed.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.PA5_MortenCallsArmyTimeThieves);
    }

    protected void OnDialogFinished(DialogMessageArgs args)
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        var cp = new CutscenePanelParams() { AssetBundleName = GlobalNames.PA5AttackTimeThiefClimax };
        UIController.StartCutscene(cp, OnCutsceneFinished);
    }

    private void OnCutsceneFinished(IPanelController p)
    {
        var ss = new StateSaveRequest();
        GameController.Story.QuestMan.AssignQuest(QuestId.PA5_StopArmyTimeThieves, ss);
        ss.Execute();
        var ttp = TT_Params.CreateInstance<TT_Params>();
        ttp.ReportToAPI = false;
        MonoSingleton<GameController>.Instance.StartGame(GlobalNames.TimeThiefBattle3, SBP_TimeThiefThree_StartMinigame.PostMinigameSpawn, MonoSingleton<GameController>.Instance.CurrentScene, true, ttp);
    }

    public class FinalStandoffArgs
    {
        public FinalStandoffArgs()
        {
        }
    }
}
