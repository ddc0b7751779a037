/*
 * Closes off engine room access in this office scene and, when the player has just come from the
 * engine room, also sets the iron door lever to its other state. Start registers with the game
 * controller as a loadable, waits for the player and the actors, runs the toggle and then reports
 * itself loaded.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class DirecteursBureau_EngineRoomAccess : MonoBehaviour, ISceneLoadable {
    private static readonly string EngineRoomAccess = "EngineRoomAccess";
    private static readonly string TriggerIronDoorName = "TriggerIronDoor";
    private static readonly string DirecteursLeverName = "DirecteursLever";
    private static readonly string DirecteursLeverAnim = "DirecteursLever_down";

    private bool loaded;

    public bool IsLoadableLoaded {
        get { return loaded; }
    }

    public bool UnregisterWhenFinished { get; private set; }

    private IEnumerator Start() {
        GameController.Instance.RegisterLoadable(this);
        // Both the player and the started actors are needed before the scene objects are changed.
        while (!GameController.Instance.HasPlayer || !GameController.Story.ActorMan.AreActorsStarted) {
            yield return null;
        }
        ToggleEngineRoomAccess();
        loaded = true;
    }

    public static void ToggleEngineRoomAccess() {
        var q = GameObject.Find(EngineRoomAccess);
        // The access object is hidden on every load, whichever scene the player came from.
        q.SetActive(false);
        if (GameController.Instance.PreviousScene != GlobalNames.EngineRoomSceneName) {
            return;
        }
        // The lever trigger's state change and the lever-down animation happen only on return from
        // the engine room.
        var trigger = GameObject.Find(TriggerIronDoorName);
        trigger.GetComponent<LeverTrigger>().ChangeState();
        var directeurRefLever = GameObject.Find(DirecteursLeverName);
        var anim = directeurRefLever.GetComponent<Animation>();
        anim.Play(DirecteursLeverAnim);
    }
}
