/*
 * Places Speurneus at his spawn in the Ndoto colony with no behaviour until the Search Kronman
 * House quest is assigned, then names his Convince Kosmon quest loader next.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Speurneus_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.PA3_SearchKronmanHouse);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_Speurneus_GivesQuestConvinceKosmon_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "SpeurneusSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
