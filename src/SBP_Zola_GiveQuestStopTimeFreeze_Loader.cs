/// <summary>
/// Places Zola at her Lycia spawn. Until the stop-time-freeze quest is assigned, she is
/// highlighted, runs the GivesQuestStopTimeFreeze behaviour and has a dialog that assigns both that
/// quest and the get-tablet quest. The loader is ready for the waiting-for-tablet loader once the
/// get-tablet quest is assigned.
/// </summary>
public class SBP_Zola_GiveQuestStopTimeFreeze_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return ("SBP_Zola_WaitingForTablet_Loader");
        }
    }

    protected override bool ActiveInStory {
        get {
            return (!StoryBehaviourLoader.QuestMan.IsAssigned (QuestId.PA1_StopTimeFreeze));
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return (StoryBehaviourLoader.QuestMan.IsAssigned (QuestId.PA1_GetTabletZola));
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ZolaSpawnLycia";

        // Both quests come from the same dialog, so once it has run ActiveInStory is false and
        // Zola stands with no behaviour.
        if (ActiveInStory) {

            var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
            parameters.OnClickDialog = DialogNames.PA1_ZolaGivesQuestStopTimeFreeze;
            parameters.ActionsOnDialog.AddQuestToAssign (QuestId.PA1_StopTimeFreeze);
            parameters.ActionsOnDialog.AddQuestToAssign (QuestId.PA1_GetTabletZola);
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            Actor.State.CurrentBehaviour = "SBP_Zola_GivesQuestStopTimeFreeze";
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
