/*
 * Puts Elov at the dream collector spawn in the colony scene. Until the follow-song-lines quest is
 * assigned, he has a highlighted behaviour whose click opens the dialog that gives out that quest.
 */
using Lornevel.Story;

public class SBP_Elov_Gatekeeper_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Elov_StartAct2_Loader";

    /// <summary>
    /// This turns false once the quest is assigned, so the behaviour is cleared while the loader
    /// waits for act 2.
    /// </summary>
    protected override bool ActiveInStory => !QuestMan.IsAssigned(QuestId.PA1_FollowSongLines);

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 1;

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ElovDreamCollectorSpawn";
        if(ActiveInStory) {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA1_ElovGivesQuestFollowSongLines;
            parameters.HighlightOnStart = true;
            Actor.State.CurrentBehaviour = "SBP_Elov_Gatekeeper";
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
}
