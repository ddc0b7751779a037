/*
 * Loader for Oculientje at the corridor gate during the underwater-gear search. It advances to the
 * open-gate loader once the decompression chamber door actor's "Opened" flag is true.
 */
using Lornevel.Story;

public class SBA_Oculientje_DivingGear_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return QuestMan.IsActive(QuestId.AA1_FindUnderwaterGear); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.ActorMan.FindActorByObjectId(ActorId.DecompressionChamberDoor).State.GetBool("Opened"); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "OculientjeGateAquarieIdleSpawn";

        // While the gear quest is active the gear behaviour runs; otherwise default parameters
        // only play the use-icon dialog on click.
        if(ActiveInStory)
            Actor.State.CurrentBehaviour = typeof(SBA_Oculientje_DivingGear).Name;
        else 
        {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA1_OculientjeUseIconUnderwaterGear;
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Oculientje_AquarieOpenGate_Loader).Name; }
    }
}
