/*
 * Sets up the crop baskets and the zeppelin once story data is ready. Each basket's "Full" child
 * is shown when its crop counts as delivered. The zeppelin's material and smoke follow the heron
 * timelock. Backpack changes refill the baskets. Timelock updates are listened to only until the
 * heron timelock has passed, then the zeppelin is updated once.
 */
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_QuestieLand : MonoBehaviour {
    private static readonly string QuestieZeppelin;
    private static readonly string ZeppelinSmoke;
    private static readonly Dictionary<string, ActorId> basketContents;

    /// <summary>
    /// Reads the heron timelock fresh on every access.
    /// </summary>
    private bool IsTimelockPassed {
        get { return MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.QA2_Heron); }
    }

    private IEnumerator Start() {
        // The wait lasts only while neither the story state is loaded nor the actors are started,
        // so either one becoming ready ends it.
        while (!GameController.Story.IsStoryStateLoaded && !GameController.Story.ActorMan.AreActorsStarted) {
            yield return null;
        }
        SetBaskets();
        SetZeppelinState();
    }

    private void SetZeppelinState() {
        bool showZeppelin = MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.QA2_Heron);
        var zeppelin = GameObject.Find(QuestieZeppelin);
        if (zeppelin != null) {
            // Detail intensity is 0 once the timelock has passed and 1 before it.
            zeppelin.GetComponent<MeshRenderer>().materials[0].SetFloat("_Detail2Intensity", showZeppelin ? 0 : 1);
        }
        var smoke = GameObject.Find(ZeppelinSmoke);
        if (smoke != null) {
            // Smoke shows only while the timelock has not passed.
            smoke.SetActive(!showZeppelin);
        }
    }

    private void SetBaskets() {
        // Each basket object name maps to the crop actor that fills it.
        foreach (var kvp in basketContents) {
            var full = GameObject.Find(kvp.Key).FindChild("Full");
            // A basket without a "Full" child is skipped.
            if (full == null) {
                continue;
            }
            var questMan = GameController.Story.QuestMan;
            var heron = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Heron);
            bool cropTypeFound = questMan.IsCompleted(QuestId.QA2_SowHarvestCrops)
                                 && !GameController.Story.BackPack.ContainsActorByObjectId(kvp.Value);
            bool cropAlreadyGiven = heron.State.HasArrayValue("croptypesreceived", (int)kvp.Value);
            bool questFinished = questMan.IsCompleted(QuestId.QA2_HelpHeron);
            // A basket is filled when any one holds: the harvest quest is done and the crop is no
            // longer in the backpack; the heron's "croptypesreceived" array holds this crop; or
            // the help-heron quest is done. For example, with harvesting done and Corn still in
            // the backpack, BasketCorn stays empty unless the heron already got corn.
            bool fill = cropTypeFound || cropAlreadyGiven || questFinished;
            full.SetActive(fill);
        }
    }

    private void Awake() {
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
        // When the timelock has already passed, no timelock listener is added, because Start sets
        // the final zeppelin state.
        if (!IsTimelockPassed) {
            Messenger.AddListener(Messages.UnlockedTimelocksUpdated, OnTimelocksUpdated);
        }
    }

    private void OnDestroy() {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
        Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelocksUpdated);
    }

    private void OnBackpackChanged() {
        SetBaskets();
    }

    private void OnTimelocksUpdated() {
        if (!IsTimelockPassed) {
            return;
        }
        // Unsubscribes before updating, so the zeppelin is set once when the timelock passes.
        Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelocksUpdated);
        SetZeppelinState();
    }

    /// <summary>
    /// Fills the static names and the basket-to-crop map once for the type, before any instance
    /// uses them.
    /// </summary>
    static SBQ_QuestieLand() {
        QuestieZeppelin = "Zeppelin";
        ZeppelinSmoke = "ZeppelinSmoke";
        basketContents = new Dictionary<string, ActorId> {
            {"BasketPeas", ActorId.Pea},
            {"BasketCorn", ActorId.Corn},
            {"BasketLeek", ActorId.Leek},
            {"BasketChicory", ActorId.Chicory},
            {"BasketPotato", ActorId.Potato},
        };
    }
}
