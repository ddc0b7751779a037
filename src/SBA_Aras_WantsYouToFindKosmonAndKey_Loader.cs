/*
 * Places Aras at the reading spawn in the Kosmon office. While AA2_FindKosmon is unassigned,
 * clicking him plays the quest dialog, and that dialog assigns the quest, which ends the active
 * state. The loader is ready for the music-box loader once AA1_FindMusicBox is completed. A
 * QuestCompleted listener, paired in Awake and OnDestroy, forces a loader check for that quest, so
 * the hand-over happens as soon as the quest completes.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBA_Aras_WantsYouToFindKosmonAndKey_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader { get { return "SBA_Aras_TalksAboutTheMusicBox_Loader"; } }
    
    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsAssigned(QuestId.AA2_FindKosmon);
        }
    }

    public override bool IsReadyForNextBehaviour
	{
		get { 
			return QuestMan.IsCompleted(QuestId.AA1_FindMusicBox);
		}
	}
    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "ArasNavigatiaReadingSpawn";
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            parameters.OnClickDialog = DialogNames.AA2_ArasGivesQuestFindKosmon;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

            // Assigning the quest from the dialog flips ActiveInStory to false on the next
            // evaluation.
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_FindKosmon);
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

	private void Awake()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
        if (args.quest.Id == (int)QuestId.AA1_FindMusicBox)
        {
            Actor.ForceLoaderCheck();
		}
	}
}
