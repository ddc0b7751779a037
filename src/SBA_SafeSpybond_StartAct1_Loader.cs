/*
 * Initial act 1 state of the safe in Kosmon's office, with no behaviour, until the find-music-box
 * quest is assigned and the key one-liner loader follows.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SafeSpybond_StartAct1_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA1_FindMusicBox); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "SafeSpybondSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_SafeSpybond_KeyOneliner_Loader).Name; }
    }
}
