/*
 * Turns the engine on in the engine room: it finds the engine actor, activates every motor part,
 * shows the working engine object and enables the gearbox rotator.
 */
using Lornevel.Story;

public class SB_EngineRoom : StoryBehaviour
{
    protected override void DoInit()
    {
        Actor engine = GameController.Story.ActorMan.FindActorByObjectId(ActorId.LornevelEngine);
        LornevelEngine engineInstance = engine.ActorInstance.GetComponent<LornevelEngine>();

        foreach (MotorPartBehaviour part in engineInstance.engineParts)
        {
            part.SetPartActive(true);
        }

        engineInstance.engineWorking.SetActive(true);
        engineInstance.gearboxRotator.enabled = true;
    }
}
