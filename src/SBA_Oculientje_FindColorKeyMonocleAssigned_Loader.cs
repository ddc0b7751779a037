/*
 * Sets the character's scene, spawn point and an empty current behaviour, and reports ready once
 * the current act reaches five, when the act-five loader is named as next.
 */
using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Stays idle at the gate until act five.
/// </summary>
public class SBA_Oculientje_FindColorKeyMonocleAssigned_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Oculientje_StartAct5_Loader).ToString();

    /// <summary>
    /// The check is greater-or-equal, so act six or later also counts as ready.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "OculientjeGateAquarieIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
