/*
 * Keeps Lycia at her colony spawn running the flux capacitor behaviour until the hacking device
 * quest is completed, then with no behaviour; the loader advances from act 2 on.
 */
using Lornevel.Story;

public class SBP_Lycia_WaitingForFluxCapacitor_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Lycia_StartAct2_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 2;

    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.PA1_MakeHackingDevice);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "LyciaSpawn";
        if(ActiveInStory)
            Actor.State.CurrentBehaviour = "SBP_Lycia_WaitingForFluxCapacitor";
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
}
