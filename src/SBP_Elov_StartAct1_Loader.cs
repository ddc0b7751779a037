/*
 * Act one start for Elov: placed at the dream collector spawn with no behaviour, and ready to
 * advance once the dream machine quest is assigned.
 */
using Lornevel.Story;

public class SBP_Elov_StartAct1_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Elov_TalksAboutLycia_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA1_MakeDreamMachine);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ElovDreamCollectorSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
