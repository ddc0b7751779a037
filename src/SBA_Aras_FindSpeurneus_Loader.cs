/*
 * Keeps Aras in the office, reading until the visit quest is completed and then at the pilot
 * spawn. It listens for quest assignments and forces a loader check when the music-box quest is
 * assigned, which is this loader's ready condition.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Aras_FindSpeurneus_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA1_VisitSpeurneus);

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA1_FindMusicBox);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.CurrentBehaviour = string.Empty;
        // Spawn choice follows ActiveInStory: reading while the visit is pending, pilot spawn
        // after.
        Actor.State.SpawnPoint = ActiveInStory ? "ArasNavigatiaReadingSpawn" : "ArasNavigatiaPilotSpawn";
    }

    protected override string NextStoryStateLoader => "SBA_Aras_FindMusicBox_Loader";

    private void Start()
    {
        // Subscribed in Start and removed in OnDestroy, so the listener lasts as long as this
        // component.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Quest ids arrive as ints, so the enum is cast to compare.
        if (args.quest.Id == (int)QuestId.AA1_FindMusicBox)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
