/*
 * Places this actor at a fixed spawn in one scene with no behaviour, and hands over to the reunite
 * loader once the fire-starter construction quest is completed.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Elov_StartAct5_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA5_ConstructFireStarter);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Elov_Reunite_Loader";
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ElovLyciaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
