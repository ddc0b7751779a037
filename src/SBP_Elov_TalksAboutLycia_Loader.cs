/*
 * Puts Elov at the dream collector spawn with a click dialog about Lycia, and stays until the
 * find-dream-sleepers quest is completed.
 */
using Lornevel.Story;

public class SBP_Elov_TalksAboutLycia_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Elov_RemindsDreamForLycia_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.PA1_FindDreamSleepers);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ElovDreamCollectorSpawn";
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA1_ElovTalksLycia;
        // He starts highlighted only after this dialog has been finished at least once.
        parameters.HighlightOnStart = GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_ElovTalksLycia);
    }
}
