/*
 * Places Lycia at her colony spawn running the switched-off start behaviour. She advances once the
 * dream machine actor's saved bool, stored under the give-dream behaviour's key, is true.
 */
using Lornevel.Story;
using Lornevel;

public class SBP_Lycia_StartAct1_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Lycia_WaitingForDreamOne_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.ActorMan.FindActorByObjectId(ActorId.PlanetapieDreamMachine).State.GetBool(SBP_PlanetapieDreamMachine_GiveDream.parameter);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "LyciaSpawn";
        Actor.State.CurrentBehaviour = "SBP_Lycia_StartAct1";
    }
}
