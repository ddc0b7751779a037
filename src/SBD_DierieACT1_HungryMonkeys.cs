/*
 * Drives the hungry monkeys quest in the first act scene. Start reads three quest completion
 * flags, toggles the monkey groups and the bridge blockage to match, moves or removes quest nav
 * icons, and adds click handlers to the active monkeys. When the feed quest is assigned and the
 * monkeys are still hungry, the quest monkey is animated and highlighted. Once the recipe quest is
 * done, it also gets a backpack item target that accepts a set of foods. OnItemPicked accepts only
 * a pie carrying every needed decoration and completes the next numbered pie condition, while
 * quest and dialog messages pick feedback dialogs, play a pie-throw sequence, or finish the act
 * and start the cutscene. IsLoadableLoaded reports true only after Start has run to its end.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class SBD_DierieACT1_HungryMonkeys : MonoBehaviour, ISceneLoadable
{
    /// <summary>
    /// A picked pie must carry every one of these decoration ids for the feed condition to count;
    /// order and extra decorations do not matter.
    /// </summary>
    public static readonly string[] neededPieDecos = { "Banana", "Almond" };

    /// <summary>
    /// Not needed for acceptance; it only chooses which feedback dialog follows a counted pie.
    /// </summary>
    private static readonly string FavoriteDeco = "WhippedCream";

    private static readonly string HungryMonkeysParent = "Story";

    private static readonly string QuestMonkeyName = "QuestMonkey";
    private static readonly string QuestMonkeyAnim = "idle2";
    private static readonly string QuestMonkeyThrowAnim = "Throw1";
    private static readonly string QuestMonkeyUseAnchor = "useAnchor";

    private static readonly string DisabledMonkeysAfterACT1 = "DisableAfterACT1";
    private static readonly string EnabledMonkeysAfterACT1 = "EnableAfterACT1";

    /// <summary>
    /// Path passed to GameObject.Find; its direct children named Opened and Closed are toggled by
    /// the fed state.
    /// </summary>
    private static readonly string BlockageParent = "Entrance Zone/BridgeToAct2/Blockage";

    /// <summary>
    /// Ids handed to the item target; only the first entry counts as a pie in OnItemPicked, and the
    /// others get a different-food dialog.
    /// </summary>
    private static readonly int[] AcceptedUseObjects = new int[] 
    {
        105, // Pie
        10, // Ice cream
        107, // Chocolate cake
        122, // Ice pie
        130, // Cupcake
    };

    /// <summary>
    /// Set as the last step of Start, so IsLoadableLoaded stays false until all scene setup is
    /// done.
    /// </summary>
    private bool finished;
    public bool IsLoadableLoaded
    {
        get { return this.finished; }
    }

    public bool UnregisterWhenFinished
    {
        get { return true; }
    }

    /// <summary>
    /// Lazy LINQ query over the most recent pie's decorations, evaluated again each time
    /// OnQuestUpdated calls Contains.
    /// </summary>
    private IEnumerable<string> pickedPieDecorations;

    private BackpackItemTarget itemTarget;

    /// <summary>
    /// Set only when the quest monkey is initialised while unfed; otherwise null is passed to the
    /// dialogs started here.
    /// </summary>
    private Dictionary<string, Texture2D> aditionalDialogPortraits;
    private bool canReceivePies;
    private bool areMonkeysFed;
    private bool completedFindPinQuest;

    private GameObject questMonkey;

    /// <summary>
    /// Remembered in OnItemPicked so DoThrowPie can duplicate the same actor id.
    /// </summary>
    private Actor lastPiePicked;

    void Awake()
    {
        // Both quest completion and quest update go to one handler; subscriptions are paired with
        // the removals in OnDestroy.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, this.OnQuestUpdated);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, this.OnDialogEnded);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, this.OnQuestUpdated);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, this.OnDialogEnded);
    }

    // Use this for initialization
    void Start()
    {
        // Registered before any setup, while finished is still false.
        MonoSingleton<GameController>.Instance.RegisterLoadable(this);

        QuestManager qm = GameController.Story.QuestMan;
        canReceivePies = qm.IsCompleted(QuestId.DA1_FindMonkeyRecipe);
        areMonkeysFed = qm.IsCompleted(QuestId.DA1_FeedMonkeys);
        completedFindPinQuest = qm.IsCompleted(QuestId.DA5_FindPIN);

        GameObject storyRoot = GameObject.Find(HungryMonkeysParent);
        
        // Monkey groups are found by name under the story root; the fed state hides the
        // before-feeding groups and shows the after-feeding groups.
        foreach (GameObject monkeys in storyRoot.GetChildrenByName(DisabledMonkeysAfterACT1))
            monkeys.SetActive(!areMonkeysFed);
        foreach (GameObject monkeys in storyRoot.GetChildrenByName(EnabledMonkeysAfterACT1))
            monkeys.SetActive(areMonkeysFed);

        GameObject blockageParent = GameObject.Find(BlockageParent);
        foreach (Transform child in blockageParent.transform)
        {
            if (child.name == "Opened")
                child.gameObject.SetActive(areMonkeysFed);
            if (child.name == "Closed")
                child.gameObject.SetActive(!areMonkeysFed);
        }

        // The nav icon move runs only while the scene state still lists a FeedMonkeys icon, so
        // once it is removed, later loads skip this block.
        if (areMonkeysFed)
        {
            SceneState sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct1SceneName);
            if ( sceneState.QuestNavInfos.Any(qn => qn.Quest == QuestId.DA1_FeedMonkeys) )
            {
                sceneState.RemoveQuestNavIcon(QuestId.DA1_FeedMonkeys,
                                              QuestNavInfo.QuestIconType.QuestTarget,
                                              "navpoint1");
                // Nav point from 1 -> 3 (ACT 2 find pictures quest)
                sceneState.AddQuestNavIcon(QuestId.DA1_FindMonkeyPicture,
                                           QuestNavInfo.QuestIconType.QuestTarget,
                                           "navpoint3");
            }
        }

        // Only children still active after the toggles above are wired; for example, once fed, the
        // DisableAfterACT1 groups are inactive and get no click handler.
        foreach (Transform child in storyRoot.transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy))
        {
            if (child.name == QuestMonkeyName) 
            {
                questMonkey = child.gameObject;
                // Monkey is enabled, so this screen must be shown somewhere in ACT1
                InitQuestMonkey(child.gameObject);
            }
            else if (child.name == EnabledMonkeysAfterACT1 || child.name == DisabledMonkeysAfterACT1)
                AddClickHandler(child);
        }

        // After the PIN quest, GameObject.Find returns one active after-feeding group, which is
        // hidden, and the navpoint3 icon is removed only if present.
        if (completedFindPinQuest)
        {
            GameObject child = GameObject.Find(EnabledMonkeysAfterACT1);
            child.SetActive(false);
            
            SceneState sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct1SceneName);
            if (sceneState.HasQuestNavIcon(QuestId.DA1_FindMonkeyPicture,
                                           QuestNavInfo.QuestIconType.QuestTarget,
                                           "navpoint3"))
            {
                sceneState.RemoveQuestNavIcon(QuestId.DA1_FindMonkeyPicture,
                                              QuestNavInfo.QuestIconType.QuestTarget,
                                              "navpoint3");
            }
        }
            

        finished = true;
    }

    private void InitQuestMonkey(GameObject monkey)
    {
        // Without the feed quest assigned, the quest monkey gets no click handler at all.
        if (!GameController.Story.QuestMan.IsAssigned(QuestId.DA1_FeedMonkeys))
            return;

        AddClickHandler(monkey.transform);

        // A fed monkey keeps its click handler, but OnMonkeyClicked ignores clicks once fed.
        if (areMonkeysFed)
            return;

        aditionalDialogPortraits = monkey.GetComponent<DialogPortraitContainer>().AsDictionary;

        monkey.GetComponent<Animation>().Play(QuestMonkeyAnim);
        monkey.AddComponent<ActorHighlight>();

        if (canReceivePies)
            StartCoroutine(AddPieTarget(monkey));
    }

    /// <summary>
    /// The pie actor's backstage instance is created and polled each frame, so UIDefaultImage is
    /// read only after the instance exists; the target is then initialised at the use anchor with
    /// all accepted ids.
    /// </summary>
    private System.Collections.IEnumerator AddPieTarget(GameObject monkey)
    {
        // init pie target
        this.itemTarget = monkey.AddComponent<BackpackItemTarget>();
        this.itemTarget.itemPickedTarget = this.gameObject;

        // Excplicitly create backstage actors for story control
        var pieActor = GameController.Story.ActorMan.FindActorByObjectId(AcceptedUseObjects[0]);
        pieActor.CreateBackstageInstance(null);
        while (!pieActor.HasActorInstance)
            yield return null;
        var icon = pieActor.UIDefaultImage;

        this.itemTarget.Init(monkey.FindChildRecursively(QuestMonkeyUseAnchor), AcceptedUseObjects, icon);
    }
    
    /// <summary>
    /// Each call adds a new EventTrigger and replaces its trigger list with a single click entry
    /// routed to OnMonkeyClicked.
    /// </summary>
    private void AddClickHandler(Transform monkey)
    {
        // Add click handler
        EventTrigger trigger = monkey.gameObject.AddComponent<EventTrigger>();
        
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener((BaseEventData eventData) => { this.OnMonkeyClicked(eventData); });
        
        trigger.triggers = new System.Collections.Generic.List<EventTrigger.Entry>();
        trigger.triggers.Add(entry);
    }

    /// <summary>
    /// Plays the throw animation, spawns a duplicate of the last picked pie at a fixed world
    /// position, strips its highlight and collectible components, lets physics toss it, then
    /// destroys it and returns the monkey to idle.
    /// </summary>
    private System.Collections.IEnumerator DoThrowPie()
    {
        questMonkey.GetComponent<Animation>().Play(QuestMonkeyThrowAnim);

        // 0.65 seconds into the throw animation, before the pie is spawned.
        yield return new WaitForSeconds(0.65f);

        var pieActor = GameController.Story.ActorMan.CreateDuplicate(lastPiePicked.Id, typeof(GeneratePie).ToString(), "QuestMonkey", GlobalNames.DierieAct1SceneName);
        pieActor.Init(MonoSingleton<GameController>.Instance.CurrentScene);

        while (pieActor.ActorInstance == null)
            yield return null;
        GameObject pieInstance = pieActor.ActorInstance;
        
        pieInstance.transform.position = new Vector3(-46.68f, -6f, 52.28f);

        GeneratePie generatepie = pieInstance.GetComponent<GeneratePie>();

        // Component removal and physics setup wait until GeneratePie reports the pie generated.
        while (!generatepie.isGenerated)
            yield return null;

        ActorHighlight actorhighlight = pieInstance.GetComponent<ActorHighlight>();
        CollectibleItem collectibleitem = pieInstance.GetComponent<CollectibleItem>();

        // Destroy any components we don't need
        Destroy(actorhighlight);
        Destroy(collectibleitem);

        // Add a rigidbody to the pie instance
        Rigidbody gameObjectsRigidBody = pieInstance.AddComponent<Rigidbody>();
        gameObjectsRigidBody.mass = 1;
        // Gravity stays off for 0.6 seconds, so the pie stays put before gravity and the force are
        // applied.
        gameObjectsRigidBody.useGravity = false;

        yield return new WaitForSeconds(0.6f);
        gameObjectsRigidBody.useGravity = true;

        // The force that is being applied
        Vector3 direction = new Vector3(Random.Range(-250, 250), 350, Random.Range(0, 250));
        pieInstance.GetComponent<Rigidbody>().AddForceAtPosition(direction, direction.normalized);
        // Apply force to the rigidbody.

        yield return new WaitForSeconds(2.5f);

        questMonkey.GetComponent<Animation>().Play(QuestMonkeyAnim);
        Destroy(pieInstance);
    }

    private void OnMonkeyClicked(BaseEventData eventData)
    {
        PointerEventData pointerData = eventData as PointerEventData;
        // pointerPress is the pressed object, so clicks on the other monkey groups also land here
        // and are filtered out by name.
        GameObject go = pointerData.pointerPress;

        if (go.name != QuestMonkeyName || areMonkeysFed)
            return;

        // The choice uses canReceivePies, which is read only in Start, so completing the recipe
        // quest later does not change it until Start runs again.
        string monkeyAnswer = (canReceivePies ? DialogNames.DA1M1_WelUseIconOpAap : DialogNames.DA1M1_GeenUseIconOpAap);

        GameController.Story.DialogMan.StartDialog(monkeyAnswer, this.aditionalDialogPortraits);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        // Any accepted object other than the pie id triggers the different-food dialog and stays
        // in the backpack.
        if (ipp.pickedItem.State.ObjectId != AcceptedUseObjects[0])
        {
            StartDialog(DialogNames.DA1M1_AnderVoedselFeedbackUseIcon);
            return;
        }
        lastPiePicked = ipp.pickedItem;
        // The pie is removed before its decorations are checked, so a wrong recipe still consumes
        // it.
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

        pickedPieDecorations = ipp.pickedItem.State.GetObject("piedata").GetArray("deco").Select(deco => deco.Obj.GetString("id"));

        if (neededPieDecos.All(neededDeco => pickedPieDecorations.Contains(neededDeco)))
        {
            QuestManager qm = GameController.Story.QuestMan;
            
            // Condition names count up from the completed total: with two conditions done, this
            // completes "pie3".
            int nextIndex = qm.GetQuest(QuestId.DA1_FeedMonkeys).NbCompletedConditions + 1;

            qm.CompleteCondition(QuestId.DA1_FeedMonkeys, "pie" + nextIndex, ipp.ssr);
        }
        else
            StartDialog(DialogNames.DA1M1_FoutReceptTaartFeedbackUseIcon);
    }

    private void StartDialog(string dialogId)
    {
        GameController.Story.DialogMan.StartDialog(dialogId, this.aditionalDialogPortraits);
    }

    /// <summary>
    /// Expects pickedPieDecorations to have been set by an earlier OnItemPicked, since it runs
    /// after a pie condition completes the quest or updates it.
    /// </summary>
    private void OnQuestUpdated(QuestMessageArgs args)
    {
        if (args.quest.Id != (int)QuestId.DA1_FeedMonkeys)
            return;

        Debug.Assert(pickedPieDecorations != null);
        // The favorite-topping dialog plays only until it has been finished once; after that, pies
        // with whipped cream fall back to the not-good-enough dialog.
        if (pickedPieDecorations.Contains(FavoriteDeco) && !GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA1M1_FavorieteToppingTaartFeedbackUseIcon))
            StartDialog(DialogNames.DA1M1_FavorieteToppingTaartFeedbackUseIcon);
        else
            StartDialog(DialogNames.DA1M1_NietGenoegGoedeTaartFeedbackUseIcon);
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        // These two dialogs end with the monkey throwing the pie back instead of reaching the
        // act-finish check.
        if (args.dialog == DialogNames.DA1M1_VuurwerkTaartFeedbackUseIcon || args.dialog == DialogNames.DA1M1_FoutReceptTaartFeedbackUseIcon)
        {
            StartCoroutine(DoThrowPie());
            return;
        }
        else if (GameController.Story.QuestMan.IsCompleted(QuestId.DA1_FeedMonkeys) && GameController.Story.CurrentAct == GlobalNames.DierieAct1)
        {
            // When the feed quest is complete and the current act is still act one, any other
            // ending dialog marks the act finished and calls StartGame with the act one cutscene
            // and act two scene names.
            GameController.Story.SetActFinished(GlobalNames.DierieAct1, args.ssr);
            MonoSingleton<GameController>.Instance.StartGame(GlobalNames.DierieAct1CutsceneName, "DierieACT1In", GlobalNames.DierieAct2SceneName, true);
        }
    }
}
