/*
 * Places Esmeralda at her spawn in the Jangwa scene running the desert behaviour, ready to advance
 * only once the story is past act 1.
 */
using Lornevel.Story;
using Lornevel;

public class SBP_Esmeralda_InDesert_Loader : StoryBehaviourLoader {

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 1;

    protected override string NextStoryStateLoader => "SBP_Esmeralda_StartAct2_Loader";

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "EsmeraldaSpawn";

        Actor.State.CurrentBehaviour = "SBP_Esmeralda_InDesert";
    }
}
