/*
 * Keeps Madame Q idle in Kosmon's office with no behaviour until AA1_ListenAudioTapeKosmonMQ is
 * completed, then hands over to the protect-crew loader.
 */
using Lornevel;
using Lornevel.Story;
public class SBA_MadameQ_IdlingAfterUnderwaterGear_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA1_ListenAudioTapeKosmonMQ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "MadameQNavigatiaReadingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_MadameQ_ProtectCrew_Loader"; }
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    /// <summary>
    /// Reacts to AA1_FindUnderwaterGear completing, not the tape quest that readiness reads. The
    /// listener lives from Awake to OnDestroy, so it also fires while the component is disabled.
    /// </summary>
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA1_FindUnderwaterGear)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
