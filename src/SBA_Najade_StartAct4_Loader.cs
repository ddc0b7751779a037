/*
 * Keeps Najade idle in Madame Q's office with no behaviour. It switches to the walks-with-dragons
 * loader once the extract-aquamarines quest is assigned.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Najade_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Najade_MadameQIsWalkingWithDragons_Loader).ToString();

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_ExtractAquamarinesFromIce);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "NajadeMadameQIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
