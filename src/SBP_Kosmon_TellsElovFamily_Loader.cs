/*
 * While the convince-Kosmon quest is open, places Kosmon with a highlighted dialog that completes
 * that quest's condition and runs the family-telling behaviour. It moves to the end-party loader
 * once the Cyrimex-school invitation dialog has finished. A dialog-ended listener forces a loader
 * re-evaluation when that dialog ends.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Kosmon_TellsElovFamily_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpeurneusInvitesYouToCyrimexschool);
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBP_Kosmon_EndParty_Loader";
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.PA3_ConvinceKosmon);
        }   
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "KosmonLyciaSpawn";
        if(ActiveInStory)
        {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.HighlightOnStart = true;
            parameters.OnClickDialog = DialogNames.PA5_KosmonTellsElovFamily;
            parameters.ActionsOnDialog.SetConditionToComplete(QuestId.PA3_ConvinceKosmon, QuestConditions.PA3_ConvinceKosmon.ConvincedKosmon);
            parameters.DisableHighlightOnDialog = true;
            Actor.State.CurrentBehaviour = "SBP_Kosmon_TellsElovFamily";
        }
        else
        {
            // After the quest completes, Kosmon keeps the same scene and spawn but has no
            // behaviour.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    /// <summary>
    /// The listener is added in Awake and removed in OnDestroy, so it lasts only as long as the
    /// component.
    /// </summary>
    void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        // Only the invitation dialog triggers re-evaluation; other dialogs that end are ignored.
        if(args.dialog == DialogNames.PA5_SpeurneusInvitesYouToCyrimexschool)
        {
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
        }
    }
}
