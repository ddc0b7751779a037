/*
 * Runs a Unity taxi checkpoint. After the profile and story state load, it reads whether the
 * checkpoint is already discovered and starts the idle animation. When the player enters the
 * trigger, it stores the current scene and spawn as the last save point, marks the checkpoint
 * discovered once, and saves. While the player stays inside, a distance poll toggles the attention
 * animation, and a click opens the taxi panel.
 */
using System.Collections;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;
using UnityEngine;

public class OstrichTaxi : MonoBehaviour
{
    public Animator ostrichAnim;

    public string spawnName;
    private bool discovered;
    private bool closeEnough;


    public float interactionDistance = 5f;
    private string ostrichIdleTrigger = "ButtShake", ostrichActiveBool = "TaxiAttention";
    private readonly WaitForSeconds checkInteractionDistanceInterval = new WaitForSeconds(0.2f);

    /// <summary>
    /// Key for the discovery state: scene "Hills" with spawn "Gate" gives "Hills_Gate".
    /// </summary>
    private string CheckPointName => MonoSingleton<GameController>.Instance.CurrentScene + "_" + spawnName;

    private void Start()
    {
        StartCoroutine(Init());
    }

    private IEnumerator Init()
    {
        while (!ProfileMan.HasProfile || !GameController.Story.IsStoryStateLoaded) yield return null;
        if (!GetComponent<Collider>()) Debug.LogError("TaxiCheckpoint needs a collider to function!");
        discovered = GameController.Story.GetLevelState().IsDiscovered(CheckPointName);
        ostrichAnim.SetTrigger(ostrichIdleTrigger);
    }
    private IEnumerator CheckInteractionDistance()
    {
        while (!MonoSingleton<GameController>.Instance.HasPlayer) yield return null;
        // Holds the last state sent to the animator, so the bool is set only when proximity
        // changes and not on every 0.2 s tick.
        bool previous = false;
        while (enabled)
        {
            yield return checkInteractionDistanceInterval;
            closeEnough = Vector3.Distance(MonoSingleton<GameController>.Instance.Player.transform.position,
                                           transform.position) <= interactionDistance;
            if (closeEnough != previous) ostrichAnim.SetBool(ostrichActiveBool, closeEnough);
            previous = closeEnough;
        }
    }


    private void OnTriggerEnter(Collider c)
    {
        if (c.gameObject != MonoSingleton<GameController>.Instance.Player) return;
        // The coroutine is started by name so that OnTriggerExit can stop it with the same string.
        StartCoroutine("CheckInteractionDistance");

        PlayerState ss = GameController.Story.PlayerState;
        JSONObject save = ss.GetObject("lastsavepoint");
        if (save == null)
        {
            save = new JSONObject {
                { "scene", MonoSingleton<GameController>.Instance.CurrentScene },
                { "spawn", spawnName }
            };
            ss.SetObject("lastsavepoint", save);
        }
        else if (save.GetString("scene") != MonoSingleton<GameController>.Instance.CurrentScene ||
                 save.GetString("spawn") != spawnName)
        {
            save["scene"] = MonoSingleton<GameController>.Instance.CurrentScene;
            save["spawn"] = spawnName;
            // Only a changed scene or spawn marks the state dirty, so entering the same checkpoint
            // again changes nothing in it.
            ss.FlagAsDirty();
        }

        StateSaveRequest req = new StateSaveRequest();
        req.Add(ss, false);
        if (!discovered)
        {
            // The request is passed in so the discovery can go out with the player state in one
            // Execute.
            GameController.Story.GetLevelState()?.DiscoverCheckpoint(CheckPointName, req);
            discovered = true;
        }

        req.Execute();
    }

    private void OnTriggerExit(Collider c)
    {
        if (c.gameObject != MonoSingleton<GameController>.Instance.Player) return;
        StopCoroutine("CheckInteractionDistance");
        // Cleared so that a click after leaving the trigger cannot open the panel.
        closeEnough = false;
    }

    public void OnActivatorClicked()
    {
        if (!MonoSingleton<GameController>.Instance.PlayerController.CharacterController.enabled) return;
        // An interactionDistance of 0 skips the proximity requirement.
        if (interactionDistance == 0 || closeEnough)
            MonoSingleton<UIController>.Instance.OpenPanel("TaxiPanel",
                new TaxiControllerParams(MonoSingleton<GameController>.Instance.CurrentScene, spawnName));
    }

}
