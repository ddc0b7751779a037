/*
 * Loader state that parks Oculientje at the corridor gate spawn with no behaviour until the
 * visit-Speurneus quest is assigned, then hands over to the visit-Speurneus loader.
 */
using Lornevel.Story;

public class SBA_Oculientje_AquarieOpenGate_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA1_VisitSpeurneus); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "OculientjeGateAquarieIdleSpawn";
        // Clears any behaviour set by an earlier state so none carries over here.
        Actor.State.CurrentBehaviour = string.Empty;
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Oculientje_VisitSpeurneus_Loader).Name; }
    }
}
