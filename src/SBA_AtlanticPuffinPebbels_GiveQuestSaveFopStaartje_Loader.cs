/*
 * Keeps Pebbels at the plastic-beach spawn. Until the save-the-Fopstaartjes quest is completed,
 * she has a highlighted click dialog that assigns the quest, plus the
 * SBA_AtlanticPuffinPebbels_GiveQuestSaveFopStaartje behaviour that runs the minigame. After
 * completion she stays with no behaviour until act four, when
 * SBA_AtlanticPuffinPebbels_StartAct4_Loader follows.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_AtlanticPuffinPebbels_GiveQuestSaveFopStaartje_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_AtlanticPuffinPebbels_StartAct4_Loader).Name; }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.AA3_SaveFopstaartjes);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 4;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = GlobalNames.PebbelsPlasticBeachIdleSpawn;

        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters behaviourParameters =
                ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.AA3_AtlanticPuffinGivesQuestSaveFopstaartjes;
            behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_SaveFopstaartjes);
            behaviourParameters.HighlightOnStart = true;

            // The behaviour is chosen by type name; it drives the minigame, its result dialogs and
            // the quest completion.
            Actor.State.CurrentBehaviour =
                typeof(SBA_AtlanticPuffinPebbels_GiveQuestSaveFopStaartje).Name;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
