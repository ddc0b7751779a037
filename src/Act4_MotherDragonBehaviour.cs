using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Sets the interaction with Mother Dragon.
/// </summary>
public class Act4_MotherDragonBehaviour : StoryBehaviour
{
    /// <summary>
    /// The amount almonds the player has to get
    /// </summary>
    private static readonly int AmountOfSugaredAlmonds = 6;

    /// <summary>
    /// The node where the player has to trigger an event so the player can collect the sweets from the dragon.
    /// </summary>
    private static readonly int EndOfFirstDialogNode = 58;

    private static readonly int EndOfExtraSugarDialogNode = 56;
    private static readonly int EndOfExtraSugarDialogNodeTwo = 52;

    private static readonly int AssignFetchDragonKeyNode = 66;

    private static readonly int AssignFetchDragonKeyNodeTwo = 65;
	
    /// <summary>
    /// The position where the mouse shoes are offered for sale.
    /// </summary>
    public static readonly string MouseShoesSellPosition = "MouseShoesSellPosition";

    /// <summary>
    /// The position where the dragon key is hidden.
    /// </summary>
    public static readonly string DragonKeyHidePosition = "DragonKeyHidePosition";

    /// <summary>
    /// The name the game uses to find the Mouseshoes Actor.
    /// </summary>
    public static readonly string MouseShoesActorName = "MouseShoesMemo(Clone)";

    /// <summary>
    /// The navpoint above the mother dragon.
    /// </summary>
    public static readonly string MotherDragonNavPoint = "navpoint58";

    /// <summary>
    /// The navpoint above the parrot.
    /// </summary>
    public static readonly string ParrotNavPoint = "navpoint20";

    /// <summary>
    /// The navpoint above the mouse.
    /// </summary>
    public static readonly string MouseNavPoint = "navpoint2";

    /// <summary>
    /// The navpoint above the lama.
    /// </summary>
    public static readonly string LamaNavPoint = "navpoint39";

    /// <summary>
    /// The navpoint above the anteater.
    /// </summary>
    public static readonly string AnteaterNavPoint = "navpoint45";

    /// <summary>
    /// The navpoint above the owl.
    /// </summary>
    public static readonly string OwlNavPoint = "navpoint30";

    /// <summary>
    /// The navpoint above the camel.
    /// </summary>
    public static readonly string CamelNavPoint = "navpoint46";

    /// <summary>
    /// The navpoint above the lion.
    /// </summary>
    public static readonly string LionNavPoint = "navpoint40";

    /// <summary>
    /// The navpoint above the condor.
    /// </summary>
    public static readonly string CondorNavPoint = "navpoint0";

    /// <summary>
    /// The navpoint above the penguin.
    /// </summary>
    public static readonly string PenguinNavPoint = "navpoint17";

    /// <summary>
    /// The navpoint above the leopard.
    /// </summary>
    public static readonly string LeopardNavPoint = "navpoint6";

    /// <summary>
    /// The navpoint above the memo actor.
    /// </summary>
    public static readonly string MemoNavPoint = "navpoint12";

    /// <summary>
    /// The navpoint above the ice bear.
    /// </summary>
    public static readonly string IceBearNavPoint = "navpoint29";

    public static readonly string DragonKeyName = "DragonKey(Clone)";

    /// <summary>
    /// Lists the different states that this behaviour can be in.
    /// </summary>
    private enum MyStates
    {
        /// <summary>
        /// Uninitialized is the default value, so the first SetState call always applies its state.
        /// </summary>
        Uninitialized,
        InDiag,
        Oneliners
    }

    private OnelinerCollection MotherDragonOneliners;
    private DialogState motherDragonDialogState;
    private SceneState sceneState;
    private MyStates myState;
    private int OneLinerIndex;

    private Actor dragonMouseShoes;
    private GameObject mouseShoes;

    private Actor dragonKey;
    private GameObject key;

    protected override void DoInit()
    {
        // Collection 0 holds the five baby remarks and collection 1 the five other remarks, with
        // keys running from suffix _01 to _05. ShowOnelinerBalloon picks between them by index.
        MotherDragonOneliners = new OnelinerCollection(new object[] { (from i in System.Linq.Enumerable.Range(1, 5) select ("oneliner_MamaDraakBaby_0" + i)).ToArray(), (from i in System.Linq.Enumerable.Range(1, 5) select ("oneliner_MamaDraakPoepie_0" + i)).ToArray() });

        StartCoroutine(InitializeBehaviour());
    }

    /// <summary>
    /// Loads the relevant states, checks whether to add questnavigation icons.
    /// </summary>
    /// <returns></returns>
    private IEnumerator InitializeBehaviour()
    {
        DialogManager diagMan = GameController.Story.DialogMan;
        // The dialog and scene states can only be read after the story state has loaded, so this
        // coroutine waits frame by frame until it has.
        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;

        motherDragonDialogState = diagMan.GetDialogState(DialogNames.DA4_Draken);
        sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();

        // The quest-giver icon is added only while the first dialog is still open and no icon for
        // the gift quest exists yet, and it is saved straight away in its own request.
        if (!diagMan.IsDialogFinished(DialogNames.DA4_Draken) && !sceneState.HasQuestNavIcon(QuestId.DA4_BirthGift) && !sceneState.HasQuestNavIcon(QuestId.DA4_BirthGift))
        {
            StateSaveRequest ssr = new StateSaveRequest();
            sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestGiver, MotherDragonNavPoint);
            ssr.Add(sceneState);
            ssr.Execute();
        }

        // Order matters here. SetMouseShoes finds or creates the sale actor, and
        // SetMouseShoesActive then decides whether its object is shown.
        SetMouseShoes();
        SetMouseShoesActive();
        SetDragonKey();

        UpdateState();
    }

    /// <summary>
    /// Used to check whether the MouseShoes that appear near the Mother Dragon often should be active or not
    /// </summary>
    private void SetMouseShoesActive()
    {
        //Du hast Dierie noch nicht auf die Schuhe angesprochen
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Draken))
        {
            return;
        }

        //Mouseshoes je nach dem sichtbar machen falls du sie schon gekauft / nicht gekauft hast
        if (mouseShoes != null)
        {
            // The shoes are shown only while they are still for sale and the first dialog has
            // finished.
            if (!dragonMouseShoes.State.GetBool("ispurchased") 
                && GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Draken).IsFinished)
            {
                mouseShoes.SetActive(true);
            }
            else {
                mouseShoes.SetActive(false);
            }
        }
        else
        {
            // The instance may not exist yet, so this coroutine polls for it each frame before it
            // sets the object.
            StartCoroutine(FindMouseShoes());
        }

    }

    private IEnumerator FindMouseShoes()
    {
        while (dragonMouseShoes.ActorInstance == null)
            yield return null;

        mouseShoes = dragonMouseShoes.ActorInstance.gameObject;
        SetMouseShoes();
        SetMouseShoesActive();
    }

    /// <summary>
    /// Used to check whether the Mouse Shoes are already there and if not, duplicates them to the correct position. Also adds hightlight hahaha
    /// </summary>
    private void SetMouseShoes()
    {
        //Du hast Dierie noch nicht auf die Schuhe angesprochen
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Draken))
        {
            return;
        }

        ActorManager actorMan = GameController.Story.ActorMan;

        bool found = false;

        IEnumerable<Actor> actors = actorMan.FindActorsByObjectId(ActorId.MouseShoes);
        if (actors != null)
        {
            foreach (Actor actor in actors)
            {
                // Only the copy marked isDragonItem belongs to this dragon; other MouseShoes
                // actors are ignored. When several are marked, the last one found wins.
                if (actor.State.GetBool("isDragonItem"))
                {
                    found = true;
                    dragonMouseShoes = actor;

                    if (actor.ActorInstance != null)
                        mouseShoes = dragonMouseShoes.ActorInstance.gameObject;
                }
            }
        }

        // The duplicate is created only when no marked copy exists, so the shoes are placed once
        // and later loads reuse the saved actor.
        if (!found)
        {
            StartCoroutine(CreateMouseShoes());
        }

        // The highlight shows only while the shoes are unpurchased and their object is already
        // known. A new copy gets its highlight from CreateMouseShoes instead.
        if (!dragonMouseShoes.State.GetBool("ispurchased") && mouseShoes != null)
        {
            SetMouseShoesHighlight(true);
        }
    }

    /// <summary>
    /// Duplicates the MouseShoes from the repair shop to the correct position. Only store some data about it now because getting to the instance takes too long.
    /// </summary>
    /// <returns></returns>
    private IEnumerator CreateMouseShoes()
    {
        Actor Shoes = GameController.Story.ActorMan.FindActorByObjectId(ActorId.MouseShoes);

        // The copy uses the SaleMouseShoes behaviour at the sell position in the Act 4 scene, and
        // is marked below so that SetMouseShoes can recognise it later.
        dragonMouseShoes = GameController.Story.ActorMan.CreateDuplicate(Shoes.Id, typeof(SaleMouseShoes).ToString(), MouseShoesSellPosition, GlobalNames.DierieAct4SceneName);
        dragonMouseShoes.Init(GameController.Instance.CurrentScene);

        dragonMouseShoes.State.SetBool("isDragonItem", true);
        // isEsmeraldaItem is cleared so that this copy is not taken for another seller's item.
        dragonMouseShoes.State.SetBool("isEsmeraldaItem", false);
        
        // The save request below runs only after the instance exists, because loading the state
        // earlier would reset the position of the new game object.
        while (dragonMouseShoes.ActorInstance == null)
            yield return null;

        mouseShoes = dragonMouseShoes.ActorInstance.gameObject;

        //Nachdem der Gameobject da ist, wird der State geladen.
        //Dies soll vorher nicht passieren, da der State sonst die Position des Gameobjects zurücksetzen würde.
        
        StateSaveRequest request = new StateSaveRequest(dragonMouseShoes.State);
        request.Execute();

        // The instance is already set at this point, so this loop finishes at once; the highlight
        // is applied in the same frame as the save.
        while (dragonMouseShoes.ActorInstance == null)
            yield return null;

        SetMouseShoesHighlight(true);
    }

    /// <summary>
    /// turns Highlights on or off, but only works with the local gameobject/state variables
    /// </summary>
    /// <param name="enabled"></param>
    private void SetMouseShoesHighlight(bool enabled)
    {
        if (mouseShoes != null)
        { 
            ActorHighlight highlight = mouseShoes.GetComponent<ActorHighlight>();
            // A highlight component is added on first use, so this works on objects that were
            // created without one.
            if (highlight == null)
                highlight = mouseShoes.AddComponent<ActorHighlight>();
            highlight.enabled = enabled;
        }
    }

    /// <summary>
    /// turns Highlights on or off, but only works with the local gameobject/state variables
    /// </summary>
    /// <param name="enabled"></param>
    private void SetKeyHighlight(bool enabled)
    {
        if (key != null)
        {
            ActorHighlight highlight = key.GetComponent<ActorHighlight>();
            if (highlight == null)
                highlight = key.AddComponent<ActorHighlight>();
            highlight.enabled = enabled;
        }
    }

    /// <summary>
    /// Calculates the current state of the game and changes the behaviour accordingly.
    /// </summary>
    private void UpdateState()
    {
        QuestManager questMan = GameController.Story.QuestMan;
        bool completToMotherDragon = questMan.IsCompleted(QuestId.DA4_BirthGift);
        bool completeDragonKey = questMan.IsCompleted(QuestId.DA4_FindDragonKey);

        if (completToMotherDragon && completeDragonKey)
        {
            SetState(MyStates.Oneliners);
        }
        else
        {
            SetState(MyStates.InDiag);
        }
    }

    /// <summary>
    /// Sets the current state of this behaviour.
    /// </summary>
    /// <param name="state"></param>
    private void SetState(MyStates state)
    {
        // Setting the same state again does nothing, which keeps repeated quest and backpack
        // messages from reapplying the highlight.
        if (state == myState)
            return;

        myState = state;
        switch (state)
        {
            case MyStates.InDiag:
                SetHighlight();
                break;

            case MyStates.Oneliners:
                // Once both quests are completed the dragon only gives remarks, so she is no
                // longer highlighted.
                Actor.Highlighted = false;
                break;
        }
    }

    /// <summary>
    /// Sets the highlight based on the current story state.
    /// </summary>
    private void SetHighlight()
    {
        BackPack backpack = GameController.Story.BackPack;
        DialogManager diagMan = GameController.Story.DialogMan;
        QuestManager questMan = GameController.Story.QuestMan;

        bool dialogueFinished = diagMan.IsDialogFinished(DialogNames.DA4_Draken);
        bool treasureDoorOpened = diagMan.GetDialogState(DialogNames.DA4_Draken).GetBool("openedTreasureDoor");
        bool hasSugarBeans = backpack.ContainsActorByObjectId(ActorId.SugarBeans);
        bool questCompleted = questMan.IsCompleted(QuestId.DA4_BirthGift);

        // The dragon stays highlighted while there is still something to do with her: the first
        // dialog is unfinished, the gift quest is open with no sweets left in the backpack, or the
        // quest is done but the treasure door has not been opened.
        if (!dialogueFinished || (!questCompleted && !hasSugarBeans) || (questCompleted && !treasureDoorOpened))
        {
            Actor.Highlighted = true;
        }
        else
        {
            Actor.Highlighted = false;
        }
    }

    /// <summary>
    /// Called when a dialog has finished, loads the state and removes this dialogue node as an interactable activity
    /// </summary>
    /// <param name="args"></param>
    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA4_Draken)
        {
            Actor.Highlighted = false;

            // The first end node assigns the gift quest only once. The quest-giver icon above the
            // dragon is swapped for target icons above every receiving animal, and all of this
            // goes into the same save request as the assignment.
            if (args.node == EndOfFirstDialogNode)
            {
                if (!GameController.Story.QuestMan.IsActive(QuestId.DA4_BirthGift))
                {
                    GameController.Story.QuestMan.AssignQuest(QuestId.DA4_BirthGift, args.ssr);
                    sceneState.RemoveQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestGiver, MotherDragonNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, ParrotNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, MouseNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, LamaNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, AnteaterNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, OwlNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, CamelNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, LionNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, CondorNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, PenguinNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, LeopardNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, MemoNavPoint);
                    sceneState.AddQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, IceBearNavPoint);

                    // The scene state is added after all icon changes so that one save writes the
                    // complete set.
                    args.ssr.Add(sceneState);
                    AddQuestItemsToBackpack(args.ssr);
                }
            }
            else if (args.node == EndOfExtraSugarDialogNode || args.node == EndOfExtraSugarDialogNodeTwo)
            {
                AddSugarBeansToBackpack(args.ssr);
            }
            else if (args.node == AssignFetchDragonKeyNode)
            {
                GameController.Story.QuestMan.AssignQuest(QuestId.DA4_FindDragonKey, args.ssr);

                if (sceneState.HasQuestNavIcon(QuestId.DA4_FindDragonKey, QuestNavInfo.QuestIconType.QuestGiver, MotherDragonNavPoint))
                {
                    sceneState.RemoveQuestNavIcon(QuestId.DA4_FindDragonKey, QuestNavInfo.QuestIconType.QuestGiver, MotherDragonNavPoint);
                }
                args.ssr.Add(sceneState);

                motherDragonDialogState.SetBool("talkedAboutTreasure", true);
                args.ssr.Add(motherDragonDialogState);

                // The callback runs after the request is saved, so the key is placed only after
                // the assignment and the talkedAboutTreasure flag have been stored.
                args.ssr.AddCallback((result) => SetDragonKey());
            }
            else if (args.node == AssignFetchDragonKeyNodeTwo)
            {
                GameController.Story.QuestMan.AssignQuest(QuestId.DA4_FindDragonKey, args.ssr);
            }

            // These run after every end of this dialog. Both return early while the dialog is
            // unfinished, and the shoes and key are only placed once it has finished.
            SetMouseShoes();
            SetDragonKey();
        }

        // This runs for any dialog end, not just this one, so the state can follow quest changes
        // made elsewhere.
        UpdateState();
    }

    /// <summary>
    /// Used to check whether the Dragon Key are already there and if not, duplicates them to the correct position. Also adds hightlight hahaha
    /// </summary>
    private void SetDragonKey()
    {
        QuestManager questMan = GameController.Story.QuestMan;
        ActorManager actorMan = GameController.Story.ActorMan;

        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Draken))
        {
            return;
        }

        // Nothing is placed once the key quest is completed, so a found key is not spawned again.
        if (questMan.IsCompleted(QuestId.DA4_FindDragonKey))
        {
            return;
        }

        bool found = false;

        IEnumerable<Actor> actors = actorMan.FindActorsByObjectId(ActorId.DragonKey);
        if (actors != null)
        {
            foreach (Actor actor in actors)
            {
                // Only the actor marked isDragonKey counts; when several are marked, the last one
                // found wins.
                if (actor.State.GetBool("isDragonKey"))
                {
                    found = true;
                    dragonKey = actor;

                    if (actor.ActorInstance != null)
                        key = actor.ActorInstance.gameObject;
                }
            }
        }

        if (!found)
        {
            StartCoroutine(CreateDragonKey());
        }

        // The key is highlighted until the gotKey flag is set on the dragon dialog state.
        if (!motherDragonDialogState.GetBool("gotKey") && key != null)
        {
            SetKeyHighlight(true);
        }
    }

    /// <summary>
    /// Duplicates the dragon key to a save position
    /// </summary>
    /// <returns></returns>
    private IEnumerator CreateDragonKey()
    {

        Actor keyActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.DragonKey);

        // The key copy uses DragonKeyBehaviour at the hide position in the Act 4 scene, and the
        // isDragonKey flag lets SetDragonKey find it on later loads.
        dragonKey = GameController.Story.ActorMan.CreateDuplicate(keyActor.Id, typeof(DragonKeyBehaviour).ToString(), DragonKeyHidePosition, GlobalNames.DierieAct4SceneName);
        dragonKey.Init(GameController.Instance.CurrentScene);
        dragonKey.State.SetBool("isDragonKey", true);
        
        while (dragonKey.ActorInstance == null)
            yield return null;

        key = dragonKey.ActorInstance.gameObject;

        // The state is saved only after the instance exists, for the same reason as with the
        // shoes.
        StateSaveRequest.SaveState(dragonKey.State);

        while (dragonKey.ActorInstance == null)
            yield return null;

        SetKeyHighlight(true);
    }

    protected override void OnClickInRange()
    {
        if (myState == MyStates.InDiag)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_Draken);
        }

        if (myState == MyStates.Oneliners)
        {
            ShowOnelinerBalloon();
        }
    }

    /// <summary>
    /// Take a random oneliner from the different collections
    /// </summary>
    private void ShowOnelinerBalloon()
    {
        // Any earlier balloon on the dragon is removed first so that remarks do not pile up.
        UGUIBalloonController.RemoveBalloons(gameObject);
        // Index 1 selects the second collection once the birth gift quest is completed; otherwise
        // index 0 is used.
        OneLinerIndex = GameController.Story.QuestMan.IsCompleted(QuestId.DA4_BirthGift) ? 1 : 0;

        UIController.Instance.ShowOnelinerBalloon(BalloonParams.CreateBalloonParams(gameObject, MotherDragonOneliners.GetSentence(OneLinerIndex)));
    }

    private void AddQuestItemsToBackpack(StateSaveRequest request)
    {
        Actor SugarReceiversList = GameController.Story.ActorMan.FindActorByObjectId(ActorId.SugarReceiversList);
        // WhenNew adds the list only if the player does not have it yet.
        SugarReceiversList.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);

        AddSugarBeansToBackpack(request);
    }

    private void AddSugarBeansToBackpack(StateSaveRequest request)
    {
        Actor SugarBeans = GameController.Story.ActorMan.FindActorByObjectId(ActorId.SugarBeans);

        // Six separate duplicates are created, one per sweet, each as a CollectibleItem, so every
        // sweet can be handed out on its own.
        for (int i = 0; i < AmountOfSugaredAlmonds; i++)
        {
            Actor sugarBeanInstance = GameController.Story.ActorMan.CreateDuplicate(SugarBeans.Id, typeof(CollectibleItem).ToString(), SugarBeans.ToString(), GlobalNames.DierieAct4SceneName);
            sugarBeanInstance.Init(GameController.Instance.CurrentScene);

            sugarBeanInstance.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);
        }
    }

    private void OnEnable()
    {
        // Each listener added here is removed in OnDisable, so a disabled dragon never reacts to
        // messages.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
    }

    private void OnBackpackChanged()
    {
        SetHighlight();
    }

    private void OnQuestUpdated(QuestMessageArgs args)
    {
        UpdateState();
    }

    /// <summary>
    /// Adds the notification above the Dragon mom
    /// </summary>
    /// <param name="args"></param>
    private void OnQuestComplete(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.DA4_BirthGift)
        {
            // The key quest-giver icon is added only once, and only if that quest has not been
            // assigned yet. It is saved in the same request as the completion.
            if (!sceneState.HasQuestNavIcon(QuestId.DA4_FindDragonKey) && !GameController.Story.QuestMan.IsAssigned(QuestId.DA4_FindDragonKey))
            {
                sceneState.AddQuestNavIcon(QuestId.DA4_FindDragonKey, QuestNavInfo.QuestIconType.QuestGiver, MotherDragonNavPoint);
                args.ssr.Add(sceneState);
            }
        }

        UpdateState();
    }
}
