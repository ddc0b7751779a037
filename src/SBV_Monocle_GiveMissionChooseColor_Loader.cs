/*
 * Monocle's colour mission in Madame Q's office. It is active from the assignment of
 * VA3_GetOwnPincode until VA3_ChooseColor is completed, and his dialog assigns VA3_ChooseColor. It
 * advances only when VA5_FillFueltank is completed, and names its next loader through
 * NextStoryStateLoader rather than overriding SetNextStoryState.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Monocle_GiveMissionChooseColor_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// The next loader is given as a property value; this class contains no save call of its own.
    /// </summary>
    protected override string NextStoryStateLoader { get { return "SBV_Monocle_OnParty_Loader"; } }

    protected override bool ActiveInStory
    {
        get
        {
            // Example: with the PIN code quest assigned and the colour not yet chosen, it is
            // active; once the colour is completed, it is not.
            return QuestMan.IsAssigned(QuestId.VA3_GetOwnPincode)
                && !QuestMan.IsCompleted(QuestId.VA3_ChooseColor);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        // This readiness check does not depend on ActiveInStory, so the state can stay inactive
        // for a long time before it advances.
        get { return QuestMan.IsCompleted(QuestId.VA5_FillFueltank); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "MonocleChooseColorSpawn";

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.VA3_MonoclePINCodeKleur;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        // Unlike the other mission givers, no evaluation method is set for after the dialog.
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.VA3_ChooseColor);
    }

}
