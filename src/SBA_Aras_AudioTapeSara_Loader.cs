/*
 * Places Aras for the audio-tape step. Until the crash quest is assigned, Aras is at the pilot
 * spawn in the office running the to-Biblia behaviour; after that, Aras reads in the Biblia scene.
 * The loader hands over once the visit quest is assigned.
 */
using Lornevel.Story;

public class SBA_Aras_AudioTapeSara_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !QuestMan.IsAssigned(QuestId.AA1_CauseCrashSara);

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA1_VisitSpeurneus);

    public override void SetActiveStoryState()
    {
        // The branch follows ActiveInStory, so the actor's scene flips to Biblia as soon as
        // AA1_CauseCrashSara is assigned and state is set again.
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
            Actor.State.SpawnPoint = "ArasNavigatiaPilotSpawn";
            Actor.State.CurrentBehaviour = "SBA_AudioTapeSara_ToBiblia";
        }
        else
        {
            Actor.State.CurrentScene = GlobalNames.BibliaSceneName;
            Actor.State.SpawnPoint = "ArasBibliaReadingSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    protected override string NextStoryStateLoader => "SBA_Aras_FindSpeurneus_Loader";
}
