/*
 * Loader for Bendert in the Questie village after the bread delivery. While gaveScrapMetal is
 * unset, he is highlighted and clicking opens the delivery dialog. That dialog gives scrap iron
 * and then applies the ForceLoader evaluation. Once the flag is set, he stands at his spawn with
 * no behaviour.
 */
using Lornevel.Story;

public class SBQ_Bendert_BreadDeliveryDone_Loader : StoryBehaviourLoader
{
    public static readonly string GaveScrapMetalProp = "gaveScrapMetal";

    private static readonly string MyDialog = DialogNames.QA1_BendertBroodRondbrengenFB;

    protected override bool ActiveInStory
    {
        get
        {
            return !Actor.State.GetBool(GaveScrapMetalProp);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Ready as soon as the act is past 1, whether or not the flag is set.
            return GameController.Story.CurrentAct > 1;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "BendertSpawn";

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters options = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        options.OnClickDialog = MyDialog;
        options.HighlightOnStart = true;
        options.DisableHighlightOnDialog = true;
        options.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        options.ActionsOnDialog.AddItemToGive(ActorId.ScrapIron);

        Actor.State.CurrentBehaviour = typeof(SBQ_Bendert_BreadDeliveryDone).ToString();
    }

    public override void SetNextStoryState()
    {
        // Switches the actor to the give-seeds loader and saves its state immediately.
        Actor.State.Loader = typeof(SBQ_Bendert_GiveSeeds_Loader).ToString();
        StateSaveRequest.SaveState(Actor.State);
    }
}
