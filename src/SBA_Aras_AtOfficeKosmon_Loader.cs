/*
 * Places Aras reading in the Kosmon office with no behaviour, and moves to the colour-key talk
 * loader once the colour-key monocle quest is assigned.
 */
using Lornevel.Story;

public class SBA_Aras_AtOfficeKosmon_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_Aras_TalkingAboutColorKey_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA4_FindColorKeyMonocle);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "ArasNavigatiaReadingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
