/*
 * Classroom state for Oculientje while the visit-Speurneus quest is not completed: a click plays
 * the visit dialog, highlighted until it has been finished once. After completion the actor has no
 * behaviour. The loader moves on to the music-box loader once the find-music-box quest is
 * assigned. While the component lives, assigning the visit-AriJolly quest forces an immediate
 * loader re-check.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Oculientje_VisitSpeurneus_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsCompleted(QuestId.AA1_VisitSpeurneus); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA1_FindMusicBox); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "OculientjeClassroomIdleSpawn";

        // ActiveInStory is read again on every call, so a re-check after the quest completes
        // switches to the empty behaviour.
        if(ActiveInStory)
        {
			var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.AA1_OculientjeVisitSpeurneus;
            behaviourParameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(behaviourParameters.OnClickDialog);
            behaviourParameters.DisableHighlightOnDialog = true;
		}
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Oculientje_FindMusicBox_Loader).Name; }
    }

    private void Start()
    {
        // Subscribed in Start and removed in OnDestroy, matching this component's lifetime.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA1_VisitAriJolly)
            Actor.ForceLoaderCheck();
    }
}
