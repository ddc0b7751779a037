/*
 * While VA4_HelpAlfieWand is incomplete, Alfie waits at SpawnAlfieWand, and his click dialog
 * completes the Succes condition and forces a loader check. Once the quest is complete, he stands
 * at SpawnPointAlfie with no behaviour. The loader moves to
 * SBV_Alfie_GiveMissionFixOmnimaat_Loader only when the story act is past 4.
 */
using Lornevel;
using Lornevel.Story;
using System;

public class SBV_Alfie_HasSuccesWithWand_Loader : StoryBehaviourLoader
{
    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.VA4_HelpAlfieWand); }
    }

    public override bool IsReadyForNextBehaviour
    {
        // The comparison is strictly greater, so act 4 keeps this loader and act 5 or later moves
        // on.
        get { return GameController.Story.CurrentAct > 4; }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;

        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "SpawnAlfieWand";

            DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            param.OnClickDialog = DialogNames.VA4_AlfieJuisteStokje;
            param.ActionsOnDialog.SetConditionsToComplete(QuestId.VA4_HelpAlfieWand, QuestConditions.VA4_HelpAlfieWand.Succes);
            param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            param.HighlightOnStart = true;
            param.DisableHighlightOnDialog = true;
        }
        else
        {
            Actor.State.SpawnPoint = "SpawnPointAlfie";
            Actor.State.CurrentBehaviour = String.Empty;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Alfie_GiveMissionFixOmnimaat_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
    #endregion
}
