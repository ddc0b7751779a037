/*
 * Lets the player flip the highlighted switch. A click in range clears the highlight, saves the
 * completed VA5_TurnOnVulcano condition, turns the switch on, waits one second and then starts the
 * VA5VolcanoWorks cutscene.
 */
using Lornevel;
using System.Collections;
using UnityEngine;
using Lornevel.Story;

public class SBA_VolcanoSwitch_TurnSwitchOn : StoryBehaviour
{
    private static readonly float TimeForSwithToTurnOn = 1f;
    /// <summary>
    /// Set before the coroutine starts and never reset, so repeated clicks cannot start a second
    /// run.
    /// </summary>
    private bool _turnedOn;

    protected override void DoInit()
    {
        Actor.Highlighted = true;
    }

    protected override void OnClickInRange()
    {
        if (!_turnedOn)
        {
            _turnedOn = true;
            StartCoroutine(DoTurnLeverOn());
        }
    }

    private IEnumerator DoTurnLeverOn()
    {
        Actor.Highlighted = false;
        StateSaveRequest ssr = new StateSaveRequest();
        GameController.Story.QuestMan.CompleteCondition(QuestId.VA5_TurnOnVulcano, QuestConditions.VA5_TurnOnVulcano.TurnedOnVulcano, ssr);
        ssr.Execute();

        GetComponent<VolcanoSwitchBehaviour>().TurnOn();
        yield return new WaitForSeconds(TimeForSwithToTurnOn);

        UIController.StartCutscene(GlobalNames.VA5VolcanoWorks);
    }
}
