/*
 * Places Sara at her Jangwa spawn, highlighted until her blueprint dialog starts. It moves on to
 * the make-dream-machine loader once the blueprint is in the backpack or that quest is assigned.
 */
using Lornevel.Story;

public class SBP_Sara_WantsYouToFindDreamMachineBlueprint_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader{
        get {
            return ("SBP_Sara_GiveQuestMakeDreamMachine_Loader");
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            // Either condition is enough on its own: holding the blueprint, or having the quest
            // assigned even without the blueprint.
            return (GameController.Story.BackPack.ContainsActorByObjectId (ActorId.BlueprintDreamMachine)
            || StoryBehaviourLoader.QuestMan.IsAssigned (QuestId.PA1_MakeDreamMachine));
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "SaraSpawn";


        var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
        parameters.OnClickDialog = DialogNames.PA1_SaraTellsAboutBlueprint;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
    }
}
