/*
 * Opens the Dierie door on start. Once the explore-Lornevel quest is completed, it plays a
 * call-to-office broadcast that escalates with repeat visits; otherwise it removes its own
 * GameObject. A counter in the scene state picks the clip and is saved after each play.
 */
using Lornevel;
using UnityEngine;

public class SBD_Corridor_AnounceDierieMission : MonoBehaviour {
    private void Start()
    {
        SBD_Corridor_OpenDierie.OpenDierie();
        if (!ActivateSpeakerCondition)
        {
            // Destroys the whole GameObject, not just this component.
            Destroy(gameObject);
            return;
        }

        OverrideBroadCast();
    }

    private void OverrideBroadCast()
    {
        SceneState sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
        int wouldBeMissionCalls = (int)sceneState.GetNumber("dierieMissionCalls");
        // Every two calls step to the next clip, capped at the third: counts 0 and 1 give index 0,
        // 2 and 3 give 1, and 4 or more give 2.
        string broadcastToPlay = DierieMissionBroadcast[Mathf.Min(wouldBeMissionCalls / 2, 2)];
        GameController.Story.BroadcastMan.BroadcastStoryClip(broadcastToPlay);
        // Increments the counter and saves the scene state at once, so the next visit moves along
        // the clip sequence.
        sceneState.SetNumber("dierieMissionCalls", wouldBeMissionCalls + 1);
        Lornevel.Story.StateSaveRequest.SaveState(sceneState);
    }

    private static bool ActivateSpeakerCondition { get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ExploreLornevel); } }

    // broadcast clips:
    private static readonly string[] DierieMissionBroadcast = {
        "speaker_MadameQ_ToOfficeQ01",
        "speaker_MadameQ_ToOfficeQ02",
        "speaker_MadameQ_ToOfficeQ03"
    };
}
