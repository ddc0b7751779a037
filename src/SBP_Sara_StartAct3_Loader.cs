/*
 * Places Sara at the dream machine spawn in the Ndoto colony. She gets a click dialog only while
 * the Remove Telepolser Alien Rudy quest is assigned. The loader is ready for Act 4 once the
 * current act is above 3.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Sara_StartAct3_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.PA3_RemoveTelepolserAlienRudy);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 3;
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_Sara_StartAct4_Loader);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "SaraDreamMachineSpawn";

        if (ActiveInStory)
        {
            var p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            // The highlight stays until her dialog about that quest has been finished at least
            // once.
            p.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_SaraTalksAlienRudyTelepolser);
            p.OnClickDialog = DialogNames.PA3_SaraTalksAlienRudyTelepolser;
            p.DisableHighlightOnDialog = true;
        }
        else
        {
            // Without the quest, no parameters are applied and only the behaviour name is set, to
            // empty.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
