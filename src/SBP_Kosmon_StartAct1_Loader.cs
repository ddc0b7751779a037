/*
 * Act one start for Kosmon: idle in his office scene with no behaviour. He advances only when the
 * your-invention quest is assigned and the static LandedOnPlanetapie flag on
 * SBP_TvPinCode_StartAct1 is true.
 */
using Lornevel.Story;
using Lornevel;

public class SBP_Kosmon_StartAct1_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Kosmon_AtGatePlanetapie_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA1_YourInvention) && SBP_TvPinCode_StartAct1.LandedOnPlanetapie;

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "KosmonNavigatiaIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
