/*
 * Assigns the explore-Lornevel quest, sets the scene's current behaviour to the Dierie
 * announcement component and saves both in one request. It opens the Dierie door once that save's
 * callback runs.
 */
using Lornevel.Story;
using UnityEngine;

public class SBD_Corridor_ExploreLornevelMission : MonoBehaviour {
    private void Start()
    {
        StateSaveRequest ssr = new StateSaveRequest();
        GameController.Story.QuestMan.AssignQuest(QuestId.DA1_ExploreLornevel, ssr, null);
        SceneState curState = GameController.Story.SceneStateMan.GetCurrentSceneState();
        curState.CurrentBehaviour = "SBD_Corridor_AnounceDierieMission";
        ssr.Add(curState, false);
        ssr.Execute(delegate (StateSaveRequest result)
        {
            SBD_Corridor_OpenDierie.OpenDierie();
        });
    }
}
