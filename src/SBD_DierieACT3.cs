/*
 * Sets up the act-3 outdoor scene once the story state has loaded. It switches the rain object
 * under the player camera, the two gatekeeper groups, the exit to act 4 and the eagle NPC from
 * quest, dialog, act and timelock state. It may also start the DragonBaby timelock and restocks
 * the Esmeralda shop with wrapping paper before it reports itself loaded. After that, quest and
 * dialog messages re-evaluate only the rain and the timelock. Update saves the scene state
 * whenever it is dirty, with no more than one save pending at a time.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SBD_DierieACT3 : MonoBehaviour, ISceneLoadable
{
    // Object names
    private static readonly string RainPrefabName               = "Rain";
    /// <summary>
    /// A leading slash makes GameObject.Find match the path from the hierarchy root only.
    /// </summary>
    private static readonly string GatekeeperBlockingPath       = "/Cages/Flamingos/Gatekeepers";
    private static readonly string GatekeeperOpenPath           = "/Cages/Flamingos/HonorParade";
    private static readonly string ToACT4Path                   = "/ToACT4";
    private static readonly string EaglePath                    = "/Cages/Eagle/NPC_Eagle";

	/// <summary>
	/// Stays null until Start assigns it after the story state loads, and Update checks for that
	/// null.
	/// </summary>
	SceneState myState;

    GameObject toACT4;
    GameObject rain;

    /// <summary>
    /// True only when all act-3 party quests are complete, parts 4 to 6 of DA1_FindMonkeyPicture
    /// are done, the DragonBaby timelock has passed and the story is beyond act 3. The quest is
    /// fetched again on every read.
    /// </summary>
    public bool GatekeepersLetPlayerPass
    {
        get
        {
            Quest questElephantsRescue = GameController.Story.QuestMan.GetQuest(QuestId.DA1_FindMonkeyPicture);
            return SBD_DierieACT3CircusInterior.Act3QuestsComplete
                && questElephantsRescue.HasCompletedCondition("part4")
                && questElephantsRescue.HasCompletedCondition("part5")
                && questElephantsRescue.HasCompletedCondition("part6")
                && MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.DA3_DragonBaby)
                && GameController.Story.CurrentAct > 3;
        }
    }

    /// <summary>
    /// Same conditions as GatekeepersLetPlayerPass without the timelock and act checks;
    /// CheckTimelock uses it to decide when the DragonBaby timelock may start.
    /// </summary>
    public bool TimelockConditionsCompleted
    {
        get
        {
            Quest questElephantsRescue = GameController.Story.QuestMan.GetQuest(QuestId.DA1_FindMonkeyPicture);
            return SBD_DierieACT3CircusInterior.Act3QuestsComplete
                && questElephantsRescue.HasCompletedCondition("part4")
                && questElephantsRescue.HasCompletedCondition("part5")
                && questElephantsRescue.HasCompletedCondition("part6");
        }
    }

    public bool IsLoadableLoaded
    {
        get;
        private set;
    }

    public bool UnregisterWhenFinished
    {
        get
        {
            return true;
        }
    }

    public bool Act3QuestsComplete
    {
        get
        {
            // Reads the same static quest list as SBD_DierieACT3CircusInterior.Act3QuestsComplete,
            // so both give the same result.
            return SBD_DierieACT3CircusInterior.questsRequiredForParty.All(GameController.Story.QuestMan.IsCompleted);
        }
    }

    public bool IsRaining
    {
        get
        {
            QuestManager questManager = GameController.Story.QuestMan;
            // Rain needs gifts collected, pies baked, at most one FetchInstruments condition left
            // open and the purple-card dialog finished, and it stops once rainbow paint is made.
            // For example, with 4 conditions and 3 completed, 4 - 3 = 1 passes; with 2 completed,
            // 2 fails.
            return questManager.IsCompleted(QuestId.DA3_CollectGifts)
                && questManager.IsCompleted(QuestId.DA3_BakePartyPies)
                && questManager.GetQuest(QuestId.DA3_FetchInstruments).NbConditions - questManager.GetQuest(QuestId.DA3_FetchInstruments).NbCompletedConditions <= 1
                && GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA3_EenhoornPaarsKaartje)
                && !questManager.IsCompleted(QuestId.DA3_MakeRainbowPaint);
        }
    }

    /// <summary>
    /// The init order matters: the rain, gatekeepers, exit, eagle and timelock are set first, then
    /// the restock coroutine is awaited, so IsLoadableLoaded turns true only after the shop is
    /// stocked.
    /// </summary>
    private System.Collections.IEnumerator Start()
    {
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }
        myState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);

        // Init meteo:
        InitializeRain();

        // Init gatekeepers:
        InitializeGatekeepers();

        // Init to act4:
        InitToACT4();

        // Init calexico eagle
        InitializeEagle();

        CheckTimelock();

        yield return StartCoroutine(CheckWrappingPaperStock());

        IsLoadableLoaded = true;
    }

    private void InitToACT4()
    {
        toACT4 = GameObject.Find(ToACT4Path);
        if (toACT4 != null)
        {
            // The exit to act 4 appears only once the current act is above 3.
            toACT4.SetActive(GameController.Story.CurrentAct > 3);
        }
    }

    private void InitializeEagle()
    {
        GameObject eagle = GameObject.Find(EaglePath);
        if (eagle == null)
        {
            return;
        }
        // The eagle stays visible unless both of these hold: the instruments quest is completed
        // and the "issatisfied" flag in the DA3_Arend dialog state is true.
        eagle.SetActive(!GameController.Story.QuestMan.IsCompleted(QuestId.DA3_FetchInstruments)
            || !((StoryState)GameController.Story.DialogMan.GetDialogState(DialogNames.DA3_Arend)).GetBool("issatisfied"));
    }

    private void OnEnable()
    {
        // Quest updates and quest completions both go to OnQuestUpdated; the listeners live only
        // while the component is enabled.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private System.Collections.IEnumerator CheckWrappingPaperStock()
    {
        // Get shop instance:
        Shop wP_Shop = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda);
        // If the shop already holds even one wrapping-paper actor, no restock happens.
        if (WrappingPaper.WrappingPaperIds.Any(wP_Shop.ContainsActorByObjectId))
        {
            yield break;
        }
        StateSaveRequest request = new StateSaveRequest();
        ActorManager actorMan = GameController.Story.ActorMan;

        // Create random order of wrapping paper.
        List<Actor> freshWrappingPaperDelevery = WrappingPaper.WrappingPaperIds.OrderBy(i => UnityEngine.Random.value).Select(i =>
        {
            // Each id is resolved to an existing actor that serves as the template for a new one;
            // the ids were first shuffled by a random sort key, and ToList creates all the actors
            // now, before they are put on sale.
            Actor actor = actorMan.FindActorByObjectId(i);
            return actorMan.CreateNewActor(actor);
        }).ToList();

        // The sale setup is awaited so its changes are in the request before Execute writes it.
        yield return StartCoroutine(wP_Shop.DoSetForSale(freshWrappingPaperDelevery, request));

        // Write shop state to text file:
        request.Execute();
    }

    // ***** Meteo fixing ***** 

    private void InitializeRain()
    {
        // The rain object is searched for by name among the descendants of the player camera's
        // transform.
        rain = GameController.Instance.PlayerCamera.transform.FindChildRecursively(RainPrefabName).gameObject;
        if (rain == null)
        {
            Debug.LogError("Failed to find rain");
        }
        UpdateRaining();
    }

    // ***** Gatekeeper fixing ***** 

    private void InitializeGatekeepers()
    {
        GameObject gatekeeperObjectsBlocking = GameObject.Find(GatekeeperBlockingPath);
        if (gatekeeperObjectsBlocking != null)
        {
            // The blocking group and the open group are always set to opposite states, so only one
            // of them shows.
            gatekeeperObjectsBlocking.SetActive(!GatekeepersLetPlayerPass);
        }
        GameObject gatekeeperObjectsOpen = GameObject.Find(GatekeeperOpenPath);
        if (gatekeeperObjectsOpen != null)
        {
            gatekeeperObjectsOpen.SetActive(GatekeepersLetPlayerPass);
        }
    }

    // ***** Rain fixing ***** 

    void OnQuestUpdated(QuestMessageArgs args)
    {
        // Both rain and the timelock depend on quest progress, so every quest update or completion
        // re-checks them.
        UpdateRaining();
        CheckTimelock();
    }

    private void CheckTimelock()
    {
        // The timelock is activated only while it has not yet passed and its quest conditions
        // hold.
        if (TimelockConditionsCompleted && !MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.DA3_DragonBaby))
        {
            MonoSingleton<TimelockManager>.Instance.ActivateTimelock(TimeLockId.DA3_DragonBaby);
        }
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        // IsRaining depends on a dialog having finished, so the end of any dialog re-checks the
        // rain.
        UpdateRaining();
    }

    private void UpdateRaining()
    {
        if (rain != null)
        {
            rain.SetActive(IsRaining);
        }
    }

    /// <summary>
    /// Blocks a new save while one is pending; the save's completion callback clears it.
    /// </summary>
    bool isSavingState = false;
    private void Update()
	{
		// myState is assigned only in Start after loading, so Update does nothing until Start has
		// set it.
		if (myState == null || !myState.IsDirty || isSavingState) {
			return;
		}
		// Set before Execute, so that a callback that runs right away clears the flag rather than
		// having it overwritten afterwards.
		isSavingState = true;
		StateSaveRequest request = new StateSaveRequest (myState);
		request.Execute ((StateSaveRequest r) => isSavingState = false);
	}

}
