/*
 * Prepares the Curon scene once story data is ready. It sets up the lucky cave entrance from a
 * scene-state flag and removes story blockages according to dialog, act and quest progress. It
 * also adds a sleeping-animals manager whose setup depends on whether the dream machine is broken.
 * StartMinigame launches the lucky cave stone minigame, which names the lucky cave scene as its
 * success destination.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using Pathfinding;
using UnityEngine;

public class SBB_Curon : MonoBehaviour {
    private static readonly string LuckyCaveMinigameName = "Rocks";
    private static readonly string LuckyCaveTriggerName = "LuckyCaveTrigger";
    private static readonly string LuckyCaveMinigameTriggerName = "LuckyCaveMinigameTrigger";
    private static readonly string LuckyCaveOutName = "LuckyCaveOut";
    private static readonly string MinigameLevel = "Stones";
    /// <summary>
    /// Score the player must reach in the lucky cave minigame.
    /// </summary>
    private static readonly int MinigameTargetScore = 13;
    private static readonly string luckyCaveName = "LuckyCaveRocks";
    GameObject luckyCaveMinigameTrigger;

    private IEnumerator Start()
    {
        // The loop stops as soon as either the story state is loaded or the actors are started.
        while (!GameController.Story.IsStoryStateLoaded && !GameController.Story.ActorMan.AreActorsStarted)
            yield return null;
        CheckLuckyCave();
        ToggleBlockages();
        
        bool moonstoneIsBroken = SBB_DreamMachine_Broken_Loader.IsMachineBroken;
        // The manager is added to this GameObject at runtime and given the dream machine's broken
        // state.
        this.gameObject.AddComponent<CuronSleepingAnimalsManager>().SetupCuronAnimals(moonstoneIsBroken);
    }

    private void CheckLuckyCave()
    {
        GameObject rocks = GameObject.Find(luckyCaveName);
        GameObject trigger = GameObject.Find(LuckyCaveTriggerName);
        luckyCaveMinigameTrigger = GameObject.Find(LuckyCaveMinigameTriggerName);
        // With the minigame done, the rocks go and the cave trigger replaces the minigame trigger.
        // Otherwise the cave trigger is off, and the minigame trigger is switched on only while
        // the four-leaf clover quest is assigned; in any other case it keeps its state in the
        // scene.
        if (GameController.Story.SceneStateMan.GetCurrentSceneState().GetBool("completedLuckyCaveMinigame"))
        {
            rocks.SetActive(false);
            trigger.SetActive(true);
            luckyCaveMinigameTrigger.SetActive(false);
        }
        else
        {
            trigger.SetActive(false);
            if (GameController.Story.QuestMan.IsAssigned(QuestId.BA2_CollectFourLeafClover))
                luckyCaveMinigameTrigger.SetActive(true);
        }
    }

    private void ToggleBlockages()
    {
        // Each check is independent, so several blockages can be removed in one load.
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA2_TomteGeeftMissie))
            GameObject.Find("BeautyRoad").SetActive(false);
        if (GameController.Story.CurrentAct > 2)
        {
            GameObject.Find("WisdomField").SetActive(false);
            GameObject.Find("NightmareField").SetActive(false);
        }
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA4_OilHandlebarsKwiet))
            GameObject.Find("SpybondRuinTimelock").SetActive(false);
    }
    
    private void StartMinigame(GameObject go, Collider col)
    {
        BlinkendeBlikjesParams p = ScriptableObject.CreateInstance<BlinkendeBlikjesParams>();
        p.IsStoryGame = true;
        p.Level = MinigameLevel;
        p.TargetScore = MinigameTargetScore;
        p.SceneOnSucces = "BoomenieLuckyCave";
        p.SpawnOnSucces = "BoomenieLuckyCave_navpoint1";
        // Passes the minigame name, LuckyCaveOutName, the current scene and the parameters. The
        // success scene and spawn set in p name where a win leads.
        MonoSingleton<GameController>.Instance.StartGame(LuckyCaveMinigameName, LuckyCaveOutName, MonoSingleton<GameController>.Instance.CurrentScene, true, p);
    }
}
