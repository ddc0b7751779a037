using UnityEngine;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Freya waits in the Cyrimex school and moves to the goodbye loader once the goodbye quest is
/// assigned.
/// </summary>
public class SBP_Freya_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.PA5_SayGoodbye);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Freya_SayGoodbye_Loader";
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaCyrimexschool;
        Actor.State.SpawnPoint = "FreyaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
