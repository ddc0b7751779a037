/*
 * Keeps Antwan at the cave spawn with a gatekeeper dialog on click, highlighted only while the
 * gatekeeper conditions are still unmet. Once the story reaches act 2 it hands over to the act-two
 * loader.
 */
using Lornevel.Story;

public class SBA_Antwan_Gatekeeper_A1_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Active until AreGatekeeperQuestsPassed returns true, and the same value drives
    /// HighlightOnStart below.
    /// </summary>
    protected override bool ActiveInStory => !AreGatekeeperQuestsPassed();

    /// <summary>
    /// Public and static, so other code can ask the same question. It returns true only when all
    /// three quests are completed and both music-box dialogs are finished; any one unmet gives
    /// false.
    /// </summary>
    public static bool AreGatekeeperQuestsPassed()
    {
        var dm = GameController.Story.DialogMan;
        var qm = GameController.Story.QuestMan;

        var someDilogsFinished = dm.IsDialogFinished(DialogNames.AA1_OculientjeMusicBox) &&
                                 dm.IsDialogFinished(DialogNames.AA1_ArasMusicBox);

        return qm.IsCompleted(QuestId.AA1_ReadLetterMom) &&
               qm.IsCompleted(QuestId.AA1_FindAirtightSuit) &&
               qm.IsCompleted(QuestId.AA1_ReturnSeaLion) &&
               someDilogsFinished;
    }

    /// <summary>
    /// Any act number above 1 counts, so skipping straight past act 2 also hands over.
    /// </summary>
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 1;

    protected override string NextStoryStateLoader => "SBA_Antwan_StartAct2_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "AntwanCaveIdlewaterSpawn";

        // The parameters object is filled in after ApplyBehaviourParameters returns it.
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA1_AntwanGatekeeperActOne;
        parameters.HighlightOnStart = ActiveInStory;
        parameters.DisableHighlightOnDialog = true;
    }
}
