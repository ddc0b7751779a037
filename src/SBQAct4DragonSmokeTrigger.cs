/*
 * Turns the player back from this trigger zone while the pink-fog quest is unfinished and the
 * clothes pin is not equipped; wearing the pin hides the cave blocker and lets the player through.
 * The first turn-back speaks a vague hint and sets a saved scene flag, and later turn-backs speak
 * the specific hint.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQAct4DragonSmokeTrigger : MonoBehaviour {
    public Transform DragonSmokeGoto;
    public BoxCollider caveBlocker;

    private static readonly string VagueOneliner = "DragonRoom_0";
    private static readonly string SpecificOneliner = "DragonRoom_1";
    private static readonly string HintClothesPinParam = "HintClothesPin";

    private void Awake() {
        // Forced to a trigger so OnTriggerEnter fires instead of a physical collision.
        GetComponent<Collider>().isTrigger = true;
    }

    public void OnTriggerEnter(Collider other) {
        if (other.gameObject != MonoSingleton<GameController>.Instance.Player) return;
        if (GameController.Story.QuestMan.IsCompleted(QuestId.QA1_ResolvePinkFog)) return;

        PlayerController player = MonoSingleton<GameController>.Instance.PlayerController;
        bool isPinWorn = player.IsEquipped(ActorId.ClothesPin);
        // Re-evaluated on every entry, so the blocker comes back if the pin is later removed.
        caveBlocker.gameObject.SetActive(!isPinWorn);
        if (isPinWorn) return;

        // Skipped while a speech balloon is already showing, so lines never overlap.
        if (!UIController.HasBalloon(MonoSingleton<GameController>.Instance.Player)) SpeakOneliner();

        player.Suspend(3f, false, null);
        player.WalkTo(DragonSmokeGoto.transform.position);
    }

    private void SpeakOneliner() {
        SceneState scene = GameController.Story.SceneStateMan.GetCurrentSceneState();
        if (scene.GetBool(HintClothesPinParam)) {
            PlayerOneliners.SpeakOneliner(SpecificOneliner, 1f, true);
        }
        else {
            PlayerOneliners.SpeakOneliner(VagueOneliner, 1f, true);
            scene.SetBool(HintClothesPinParam, true);
            // Saved so the switch to the specific hint persists across sessions.
            StateSaveRequest.SaveState(scene);
        }
    }
}
