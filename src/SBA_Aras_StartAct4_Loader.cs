/*
 * Places Aras at the office screen with no behaviour, and moves to the bar loader once the
 * Micky-and-Kwicky quest is complete.
 */
using Lornevel.Story;

public class SBA_Aras_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_Aras_AtBarTropical_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "ArasNavigatiaLookingAtScreenSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
