/*
 * On scene start, shows the normal tower state once the storm quest is complete, and the dark
 * blackout state until then.
 */
using Lornevel;
using UnityEngine;

public class SBA_JalvitiaTower_PowerOutage : MonoBehaviour
{
    private void Start()
    {
        bool tower = GameController.Story.QuestMan.IsCompleted(QuestId.AA2_StopStorm);
        var parentState = GameObject.Find("STATEMASTER");
        var stateNormal = parentState.FindChild("NormalState");
        stateNormal.SetActive(tower);
        var stateBlackout = parentState.FindChild("DarkState");
        stateBlackout.SetActive(!tower);
    }
}
