/*
 * Keeps Monocle talking at the classroom spawn with no behaviour. It switches to the color-key
 * request loader once the mathematical-formula quest is assigned.
 */
using Lornevel.Story;

public class SBA_Monocle_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Monocle_WantsYouToFindColorKey_Loader).ToString();

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_FindMathematicalFormula);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "MonocleClassroomTalking01Spawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
