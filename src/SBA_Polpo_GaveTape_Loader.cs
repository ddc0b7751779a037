/*
 * Polpo state after the tape was handed out. Until the listen-tape quest completes, a click
 * replays the mystery quest dialog with no actions attached; after that there is no behaviour. The
 * loader advances once the get-antidote quest is assigned.
 */
using Lornevel.Story;

public class SBA_Polpo_GaveTape_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsCompleted(QuestId.AA1_ListenAudioTapeKosmonMQ); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA1_GetAntidoteStonefish); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";

        if (ActiveInStory)
        {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA1_PolpoGivesQuestSolveMysteryAquarie;
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Polpo_AntidoteStonefish_Loader).Name; }
    }
}
