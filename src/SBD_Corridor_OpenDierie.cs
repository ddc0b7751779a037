/*
 * Opens the Dierie corridor door on start and reports itself loaded. While the monkey picture or
 * ape salon stage is active and the PIN quest is not yet done, it then plays a random Kosmon
 * broadcast. The ape salon condition takes priority and draws from a larger set of clips.
 * OpenDierie is static and is also called by the announcement and explore-mission components.
 */
using Lornevel;
using Lornevel.Networking;
using UnityEngine;

public class SBD_Corridor_OpenDierie : MonoBehaviour, ISceneLoadable {
    bool finished;

    public bool IsLoadableLoaded { get { return finished; } }
    public bool UnregisterWhenFinished { get { return true; } }

    private void Start()
    {
        MonoSingleton<GameController>.Instance.RegisterLoadable(this);
        OpenDierie();
        // Marked loaded right after the door opens; the broadcast below is not part of loading.
        finished = true;

        // Example: birth gift assigned, mystery stone memo not completed, PIN quest not completed
        // plays a monkey picture clip. Once the PIN quest is completed, nothing plays.
        if ((!ActivateApenSalonSpeakerCondition && !ActivateMonkeyPictureSpeakerCondition) || VisitedApensalon)
            return;

        OverrideBroadCast();
    }

    public static void OpenDierie()
    {
        GameObject dierieDoor = GameObject.Find(CorridorDoorNames.DierieDoorName);
        dierieDoor.transform.Find(CorridorDoorNames.NonActiveName).gameObject.SetActive(false);
        dierieDoor.transform.Find(CorridorDoorNames.ActiveName).gameObject.SetActive(true);
        dierieDoor.GetComponent<Pathfinding.GraphUpdateScene>().Apply(); // Recalculate pathfinding.
    }

    private static void OverrideBroadCast() // Chooses randomly between all possible broadcasts relevant to dierie corridor
    {
        // Random.Range with int arguments excludes the upper bound, so every array entry can be
        // picked.
        string broadcastToPlay = ActivateApenSalonSpeakerCondition
            ? DierieApenSalonBroadcast[Random.Range(0, DierieApenSalonBroadcast.Length)]
            : DierieMonkeyPictureBroadcast[Random.Range(0, DierieMonkeyPictureBroadcast.Length)];
        GameController.Story.BroadcastMan.BroadcastStoryClip(broadcastToPlay);
    }

    private static bool ActivateMonkeyPictureSpeakerCondition { get { return GameController.Story.QuestMan.IsAssigned(QuestId.DA4_BirthGift); } }
    private static bool ActivateApenSalonSpeakerCondition { get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA4_MemoMysteryStone); } }
    private static bool VisitedApensalon { get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FindPIN); } }

    // broadcast clips:
    private static readonly string[] DierieMonkeyPictureBroadcast = { "speaker_Kosmon_A4_0", "speaker_Kosmon_A4_1" };
    /// <summary>
    /// Contains the monkey picture clips plus two more, so the ape salon stage can still draw the
    /// earlier lines.
    /// </summary>
    private static readonly string[] DierieApenSalonBroadcast = { "speaker_Kosmon_A4_0", "speaker_Kosmon_A4_1", "speaker_Kosmon_A5_0", "speaker_Kosmon_A5_1" };
}
