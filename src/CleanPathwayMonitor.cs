/*
 * Tracks BA3_CleanPathway. It reports newly collected banana peels and completes the CleanedPath
 * condition once enough garbage has been disposed. It also restocks Esmeralda's shop on scene load
 * and sets Napea's quest icon at start, when her mission dialog ends and when this quest
 * completes. currentAmount carries the last seen peel count between CheckState calls.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class CleanPathwayMonitor : QuestMonitor
{
    public CleanPathwayMonitor()
    {
    }

    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override void StartMonitor()
    {
        Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        StateSaveRequest ssr = new StateSaveRequest();
        InitQuestNavs(ssr);
        ssr.Execute();
    }

    private void InitQuestNavs(StateSaveRequest ssr)
    {
        // Napea's icon is only managed from act 3 onward, and earlier acts leave it untouched.
        if (GameController.Story.CurrentAct > 2)
        {
            Actor naiad = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Napea);
            // After completion, Napea goes inactive and her state is added to the request.
            if (IsCompleted)
            {
                naiad.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
                ssr.Add(naiad.State, false);
            }
            else
            {
                naiad.State.CurrentQuestStatus = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_NapeaGeeftMissieBananen)
                                                     ? QuestNavInfo.QuestIconType.QuestTarget
                                                     : QuestNavInfo.QuestIconType.QuestGiver;
            }
        }
    }
    private void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
            InitQuestNavs(args.ssr);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.BA3_NapeaGeeftMissieBananen)
            InitQuestNavs(args.ssr);
    }

    private void OnSceneLoaded(string scene)
    {
        // While the quest is assigned, Esmeralda's shop is restocked with a new garbage bag whenever it
        // has none.
        Shop shop = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda);
        if (GameController.Story.QuestMan.IsAssigned(AssociatedQuest) && !shop.ContainsActorByObjectId(ActorId.GarbageBag))
        {
            StateSaveRequest ssr = new StateSaveRequest();
            ActorManager am = GameController.Story.ActorMan;
            Actor garbageBag = am.FindActorByObjectId(ActorId.GarbageBag);
            Actor actor = am.CreateNewActor(garbageBag);
            shop.SetForSale(actor, ssr);
            ssr.Execute();
        }
        //banana peel
        currentAmount = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.BananaPeel).Count();
        CheckState();
    }

    private void OnBackPackChanged()
    {
        CheckState();
    }

    /// <summary>
    /// Compares the peel count with the previous one: 3 before and 4 now fires CollectedBananapeel
    /// once and stores 4, while a drop to 2 just stores 2. It then reads disposedGarbage from the
    /// BoomenieCuron scene state and completes the condition at NbBananas: 19 does nothing and 20
    /// completes it. It stops early once the quest is completed.
    /// </summary>
    private void CheckState()
    {
        if (IsCompleted)
            return;
        int amount = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.BananaPeel).Count();
        if (amount > currentAmount)
            Actions.PressedButtonAction("CollectedBananapeel");
        currentAmount = amount;

        SceneState ss = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.BoomenieCuronSceneName);
        uint amntRemoved = (uint)ss.GetNumber("disposedGarbage");
        if (amntRemoved >= NbBananas)
        {
            StateSaveRequest ssr = new StateSaveRequest();
            GameController.Story.QuestMan.CompleteCondition(AssociatedQuest, QuestConditions.BA3_CleanPathway.CleanedPath, ssr);
            ssr.Execute();
        }
    }

    /// <summary>
    /// Last banana peel count seen, set on scene load and after each check.
    /// </summary>
    private int currentAmount;
    /// <summary>
    /// Number of disposed garbage items needed to complete the CleanedPath condition.
    /// </summary>
    private static readonly int NbBananas = 20;
    private static readonly QuestId AssociatedQuest = QuestId.BA3_CleanPathway;
}
