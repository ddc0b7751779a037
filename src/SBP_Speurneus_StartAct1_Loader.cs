/// <summary>
/// Puts Speurneus at his reading spot in the Kosmon office, highlighted until the reunion dialog
/// starts on click. It is ready for the gate loader only when the invention quest is assigned and
/// the level state records the Planetapie landing, which the TV pin code behaviour sets.
/// </summary>
public class SBP_Speurneus_StartAct1_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return "SBP_Speurneus_AtGatePlanetapie_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return (StoryBehaviourLoader.QuestMan.IsAssigned (QuestId.PA1_YourInvention) && SBP_TvPinCode_StartAct1.LandedOnPlanetapie);
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "SpeurneusNavigatiaReadingSpawn";

        var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.OnClickDialog = DialogNames.PA1_SpeurneusReunion;
    }
}
