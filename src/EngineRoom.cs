/*
 * When the story initialises this behaviour, it looks up the engine actor and switches every
 * engine part, the working-engine object and the gearbox rotator on.
 */
using Lornevel.Story;

public class EngineRoom : StoryBehaviour {
    protected override void DoInit() {
        ShowEngine();
    }

    private void ShowEngine() {
        var engine = GameController.Story.ActorMan.FindActorByObjectId(ActorId.LornevelEngine);
        // Requires the engine actor's instance to exist and carry a LornevelEngine component.
        var engineScript = engine.ActorInstance.GetComponent<LornevelEngine>();
        // Every entry in engineParts is switched on, with no check on its current state.
        for (int i = 0; i < engineScript.engineParts.Length; i++) {
            engineScript.engineParts[i].SetPartActive(true);
        }
        engineScript.engineWorking.SetActive(true);
        engineScript.gearboxRotator.enabled = true;
    }
}
