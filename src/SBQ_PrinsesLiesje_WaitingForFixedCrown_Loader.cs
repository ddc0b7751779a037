/*
 * Active between assignment and completion of QA3_FixCrown. The princess at PrinsesLiesjeSpawn
 * repeats the mission dialog. Using Crown on her removes it, completes FixedCrown and plays
 * QA3_LiesjeUseIconKroontje, whose end makes the no-crown behaviour show her crown again.
 * Completion of QA3_FixCrown stores the Zarek visit loader.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_PrinsesLiesje_WaitingForFixedCrown_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory
        => GameController.Story.QuestMan.IsAssigned(QuestId.QA3_FixCrown)
            && !GameController.Story.QuestMan.IsCompleted(QuestId.QA3_FixCrown);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA3_FixCrown);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";
        // An already completed quest leaves her at the spawn with no behaviour until the loader
        // advances.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.OnClickDialog = DialogNames.QA3_LiesjeGeeftMissieKroon;
        parms.OnItemDialog = DialogNames.QA3_LiesjeUseIconKroontje;
        parms.UseIconItem = ActorId.Crown;
        parms.ActionsOnItem.AddItemToRemove(ActorId.Crown);
        parms.ActionsOnItem.SetConditionsToComplete(QuestId.QA3_FixCrown, QuestConditions.QA3_FixCrown.FixedCrown);
        Actor.State.CurrentBehaviour = "SBQ_PrinsesLiesje_NoCrown";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_VisitingZarek_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
