/*
 * Places Monocle at the dream machine spawn in Ndoto Koloni for act 3. Until the gaveAPBs flag is
 * set, it runs SBP_Monocle_MakesAPBMorten with a dialog that takes the Morten profile and gives
 * APB items. That behaviour sets the flag after the dialog, and from then on the loader selects no
 * behaviour.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Monocle_MakesAPBMorten_Loader : StoryBehaviourLoader
{
    public static readonly string GaveAPBsProperty = "gaveAPBs";
    private static readonly int nbPostersToGive = 8;
    
    /// <summary>
    /// Reads the flag from Monocle's actor through the actor manager, so static code can use it
    /// without a loader instance.
    /// </summary>
    public static bool GaveAPBs => GameController.Story.ActorMan.FindActorByObjectId(ActorId.Monocle).State.GetBool(GaveAPBsProperty);
    
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 3;

    protected override string NextStoryStateLoader => "SBP_Monocle_StartAct4_Loader";

    protected override bool ActiveInStory => !GaveAPBs;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "MonocleDreamMachineSpawn";

        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA3_MonocleMakesAPBMorten;
            parameters.ActionsOnDialog.AddItemToRemove(ActorId.ProfileMortenKronman);
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceInitialize;
            // Adds one give action per poster, so with nbPostersToGive at 8 the dialog queues
            // eight APBMorten items.
            for (int i = 0; i < nbPostersToGive; i++)
            {
                parameters.ActionsOnDialog.AddItemToGive(ActorId.APBMorten);
            }
            Actor.State.CurrentBehaviour = nameof(SBP_Monocle_MakesAPBMorten);
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
