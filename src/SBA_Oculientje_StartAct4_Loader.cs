/*
 * Stands Oculientje idle at the corridor gate with no behaviour. It switches to the math-formula
 * talking loader once the mathematical-formula quest is assigned, the same trigger Monocle's start
 * loader waits for.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Oculientje_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Oculientje_TalkingAboutTheMathFormula_Loader).ToString();

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_FindMathematicalFormula);
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "OculientjeGateAquarieIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
