/*
 * Opens the Boomenie corridor door and reports itself as a scene loadable that stays unfinished
 * until the door is open. After story state loads, it opens the door. It may then play a random
 * corridor broadcast for each act 3 or act 4 quest the player has not yet been given. OpenBoomenie
 * is static and needs no instance.
 */
using System.Collections;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;

public class SBB_Corridor_OpenBoomenie : MonoBehaviour, ISceneLoadable {
    /// <summary>
    /// Reported through IsLoadableLoaded and set only after the door has been opened.
    /// </summary>
    bool finished;

    public bool IsLoadableLoaded { get { return finished; } }
    public bool UnregisterWhenFinished { get { return true; } }

    private IEnumerator Start()
    {
        MonoSingleton<GameController>.Instance.RegisterLoadable(this);
        while (!GameController.Story.IsStoryStateLoaded)
            yield return null;
        OpenBoomenie();
        finished = true;

        if (GameController.Story.CurrentAct > 2 && !GameController.Story.QuestMan.IsAssigned(QuestId.BA3_NurseSickDragon))
        {
            // Random.Range with int arguments excludes the upper bound, so lineIndex runs from 0
            // to 3. For example, 2 gives the clip name NurseDragonBroadcast followed by 2.
            int lineIndex = Random.Range(0, NbBroadcastLines);
            GameController.Story.BroadcastMan.BroadcastStoryClip(NurseDragonBroadcast + lineIndex);
        }

        // Both broadcasts can start in one visit when the act is above 3 and neither quest is
        // assigned.
        if (GameController.Story.CurrentAct > 3 && !GameController.Story.QuestMan.IsAssigned(QuestId.BA4_FindSpeurneusBack))
        {
            int lineIndex = Random.Range(0, NbBroadcastLines);
            GameController.Story.BroadcastMan.BroadcastStoryClip(FindSpeurneusBroadcast + lineIndex);
        }
    }

    public static void OpenBoomenie()
    {
        GameObject door = GameObject.Find(CorridorDoorNames.BoomenieDoorName);
        door.transform.Find(CorridorDoorNames.NonActiveName).gameObject.SetActive(false);
        door.transform.Find(CorridorDoorNames.ActiveName).gameObject.SetActive(true);
        // Rebuilds the pathfinding graph around the door so that it reflects the opened state.
        door.GetComponent<Pathfinding.GraphUpdateScene>().Apply();
    }

    private static readonly string NurseDragonBroadcast = "speakeroneliner_MQ_BA3_";
    private static readonly string FindSpeurneusBroadcast = "speakeroneliner_Kosmon_BA3_";

    private static readonly int NbBroadcastLines = 4;
}
