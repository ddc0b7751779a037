/*
 * Puts the queen at her throne spawn in the Cyrimex school scene with no behaviour until the
 * Restore Timeline quest is assigned, then names her Morten and Elov talk loader next.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_QueenVienna_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.PA3_RestoreTimeline);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_QueenVienna_TalksMortenAndElov_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaCyrimexschool;
        Actor.State.SpawnPoint = "QueenViennaThroneSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
