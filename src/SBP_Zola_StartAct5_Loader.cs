/*
 * First Zola loader. It places the actor at the Lycia spawn in Ndoto Koloni, running
 * SBP_Zola_StartAct5. Once quest PA3_ConvinceKosmon is completed, it hands over to the
 * entrance-origin loader.
 */
using Lornevel.Story;

public class SBP_Zola_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA3_ConvinceKosmon);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return typeof(SBP_Zola_AtEntranceOrigin_Loader).ToString();
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ZolaSpawnLycia";
        Actor.State.CurrentBehaviour = typeof(SBP_Zola_StartAct5).ToString();
    }
}
