/// <summary>
/// Places Sara at the dream lab spawn, highlighted, with the SBP_Sara_StartAct1 behaviour. Clicking
/// her plays the introduction dialog, which completes the found-Sara condition of the find-Sara
/// quest. Once that quest is complete, the loader is ready for the crash-site loader.
/// </summary>
public class SBP_Sara_StartAct1_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return ("SBP_Sara_AtCrashSite_Loader");
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return (StoryBehaviourLoader.QuestMan.IsCompleted (QuestId.PA1_FindSara));
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "SaraDreamlabSpawn";

        var parameters = this.ApplyBehaviourParameters <DefaultStoryBehaviourParameters> ();
        parameters.OnClickDialog = DialogNames.PA1_SaraIntroduction;
        parameters.ActionsOnDialog.SetConditionToComplete (QuestId.PA1_FindSara, QuestConditions.PA1_FindSara.FoundSara);
        parameters.HighlightOnStart = true;

        Actor.State.CurrentBehaviour = "SBP_Sara_StartAct1";
    }
}
