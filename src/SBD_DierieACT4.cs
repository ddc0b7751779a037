/*
 * Sets up the act-4 scene once the story state is loaded and actors have started. When act 4 is
 * finished, it removes two quest-target nav icons from the saved scene state, shows the exit to
 * act 5 and hides the stone. The rubble stays until the player has entered act 5. Clicking the
 * stone ends act 4 once the cutscene quests, parts 7 to 9 and the MouseShoes timelock are done. It
 * then fixes two actors' loaders, marks act 4 finished and saved, and starts the cutscene leading
 * into act 5.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using System.Linq;
using UnityEngine;

public class SBD_DierieACT4 : MonoBehaviour, ISceneLoadable
{
    // Object names
    private static readonly string MSteenRubblePath             = "Story/StoryObjects/MSteenRubble";
    private static readonly string MStonePath                   = "Story/StoryObjects/MSteen";
    private static readonly string ToACT5Path                   = "/ToACT5";

    /// <summary>
    /// Twelve quests; all must be completed for Act4QuestsComplete.
    /// </summary>
    public static readonly QuestId[] questsRequiredForAct5 = { QuestId.DA4_HelpWithMouses, QuestId.DA4_VanilleForMouses, QuestId.DA4_PurpleKing, QuestId.DA4_RestoreLeopardZone,
                        QuestId.DA4_MemoCamouflage, QuestId.DA4_FetchMiniscope, QuestId.DA4_MoveIcebear, QuestId.DA4_HoneyForIcebear, QuestId.DA4_FlowersForBees, QuestId.DA4_IceBrown,
                        QuestId.DA4_MemoMysteryStone, QuestId.DA4_MouseFreeRoad };

    /// <summary>
    /// The same list without DA4_MemoMysteryStone, so the cutscene can start one quest earlier.
    /// </summary>
    public static readonly QuestId[] questsRequiredForCutscene = { QuestId.DA4_HelpWithMouses, QuestId.DA4_VanilleForMouses, QuestId.DA4_PurpleKing, QuestId.DA4_RestoreLeopardZone,
                        QuestId.DA4_MemoCamouflage, QuestId.DA4_FetchMiniscope, QuestId.DA4_MoveIcebear, QuestId.DA4_HoneyForIcebear, QuestId.DA4_FlowersForBees, QuestId.DA4_IceBrown,
                        QuestId.DA4_MouseFreeRoad };

    GameObject toACT5;
    GameObject mSteenRubble;
    GameObject mStone;
    /// <summary>
    /// Set in Start before UpdateSceneState and InitToACT5 use it.
    /// </summary>
    bool act4Finished;

    public bool GatekeeperLetPlayerPass
    {
        get
        {
            Quest questElephantsRescue = GameController.Story.QuestMan.GetQuest(QuestId.DA1_FindMonkeyPicture);
            // Requires the act-4 quests, parts 7 to 9, the MouseShoes timelock and an act above 4.
            return Act4QuestsComplete
                && questElephantsRescue.HasCompletedCondition("part7")
                && questElephantsRescue.HasCompletedCondition("part8")
                && questElephantsRescue.HasCompletedCondition("part9")
                && MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.DA4_MouseShoes)
                && GameController.Story.CurrentAct > 4;
        }
    }

    public bool PlayerEnteredAct5
    {
        get
        {
            Quest questElephantsRescue = GameController.Story.QuestMan.GetQuest(QuestId.DA1_FindMonkeyPicture);
            // Same as GatekeeperLetPlayerPass without the timelock check; it decides whether the
            // rubble stays.
            return Act4QuestsComplete
                && questElephantsRescue.HasCompletedCondition("part7")
                && questElephantsRescue.HasCompletedCondition("part8")
                && questElephantsRescue.HasCompletedCondition("part9")
                && GameController.Story.CurrentAct > 4;
        }
    }

    public bool Act4QuestsComplete
    {
        get
        {
            return questsRequiredForAct5.All(GameController.Story.QuestMan.IsCompleted);
        }
    }

    public bool CutsceneQuestsComplete
    {
        get
        {
            return questsRequiredForCutscene.All(GameController.Story.QuestMan.IsCompleted);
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

    private IEnumerator Start()
    {
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        act4Finished = GameController.Story.CurrentAct > 4;

        // Both objects are looked up before InitializeGatekeepers and InitToACT5, which skip them
        // when null.
        mSteenRubble = GameObject.Find(MSteenRubblePath);
        mStone = GameObject.Find(MStonePath);

        // The nav icon cleanup runs only after act 4 is finished.
        if (act4Finished)
        {
            UpdateSceneState();
        }

        InitializeGatekeepers();

        InitToACT5();

        IsLoadableLoaded = true;
    }

    private void InitToACT5()
    {
        toACT5 = GameObject.Find(ToACT5Path);
        if (toACT5 != null)
        {
            // The exit to act 5 and the stone are shown in opposite states, both driven by
            // act4Finished.
            toACT5.SetActive(act4Finished);
        }
        if (mStone != null)
        {
            mStone.SetActive(!act4Finished);
        }
    }
    private void InitializeGatekeepers()
    {
        if (mSteenRubble != null)
        {
            // The rubble is hidden once the player has entered act 5.
            mSteenRubble.SetActive(!PlayerEnteredAct5);
        }
    }

    public void OnClickMStone(GameObject go)
    {
        QuestManager questMan = GameController.Story.QuestMan;
        Quest questElephantsRescue = questMan.GetQuest(QuestId.DA1_FindMonkeyPicture);
        // There is no act check here, because this click is what marks act 4 finished.
        if (CutsceneQuestsComplete
            && questElephantsRescue.HasCompletedCondition("part7")
            && questElephantsRescue.HasCompletedCondition("part8")
            && questElephantsRescue.HasCompletedCondition("part9")
            && MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.DA4_MouseShoes))
        {
            // Fix actors for this cutscene, they may be out of sync...
            InitActors();

            // The actors are fixed first; then act 4 is marked finished with this request and
            // written.
            StateSaveRequest request = new StateSaveRequest();
            GameController.Story.SetActFinished(4, request);
            request.Execute();

            // Loads the act-4 cutscene at navpoint5 with the act-5 scene as the next scene.
            GameController.Instance.StartGame(GlobalNames.DierieAct4CutsceneName, "navpoint5", GlobalNames.DierieAct5SceneName, true);
        }
    }

    void UpdateSceneState()
    {
        StateSaveRequest request = new StateSaveRequest();

        SceneState sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct4SceneName);
        // Each quest-target icon at navpoint47 is removed only if present; the changed scene state
        // is then saved in a single request.
        if (sceneState.HasQuestNavIcon(QuestId.DA4_MemoMysteryStone, QuestNavInfo.QuestIconType.QuestTarget))
        {
            sceneState.RemoveQuestNavIcon(QuestId.DA4_MemoMysteryStone, QuestNavInfo.QuestIconType.QuestTarget, "navpoint47");
        }

        if (sceneState.HasQuestNavIcon(QuestId.DA4_MouseFreeRoad, QuestNavInfo.QuestIconType.QuestTarget))
        {
            sceneState.RemoveQuestNavIcon(QuestId.DA4_MouseFreeRoad, QuestNavInfo.QuestIconType.QuestTarget, "navpoint47");
        }

        request.Add(sceneState);
        request.Execute();
    }

    private void InitActors()
    {
        // Set Monocle start loader.
        Actor preMonocle = ActorManager.Instance.FindActorByName("Monocle");
        // The stored loader is rewritten and saved at once in its own request only when it
        // differs; Init then runs with the act-5 scene name either way.
        if (GameController.Story.ActorMan.GetActorByStateId(preMonocle.Id).State.Loader != "SBD_Monocle_AboutOculientje_Loader")
        {
            GameController.Story.ActorMan.GetActorByStateId(preMonocle.Id).State.Loader = "SBD_Monocle_AboutOculientje_Loader";
            new StateSaveRequest(GameController.Story.ActorMan.GetActorByStateId(preMonocle.Id).State).Execute();
        }
        // Update Monocle Loader.
        preMonocle.Init(GlobalNames.DierieAct5SceneName);

        // Set Oculientje start loader.
        Actor oculientje = ActorManager.Instance.FindActorByName("Oculientje");
        if (GameController.Story.ActorMan.GetActorByStateId(oculientje.Id).State.Loader != "SBD_Oculientje_AboutMonocle_Loader")
        {
            GameController.Story.ActorMan.GetActorByStateId(oculientje.Id).State.Loader = "SBD_Oculientje_AboutMonocle_Loader";
            new StateSaveRequest(GameController.Story.ActorMan.GetActorByStateId(oculientje.Id).State).Execute();
        }
        // Update Oculientje Loader.
        oculientje.Init(GlobalNames.DierieAct5SceneName);
    }
}
