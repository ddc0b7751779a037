/*
 * Throne step where gold foil is used on the throne while the clean fabric behaviour stays active.
 * Default behaviour parameters are set so that using GoldFoil plays its dialog, gives a SparkPlug,
 * removes gold foil and completes FoundGoldfoil, then forces the loader. The step is ready once
 * QA5_FindGoldFoil is completed, then moves to the gold-foil loader.
 */
using Lornevel.Story;

public class SBQ_Throne_UseIconGoldfoil_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA5_FindGoldFoil);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "ThroneSpawn";
        Actor.State.CurrentBehaviour = nameof(SBQ_Throne_CleanFabric);
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.ForceLoaderOnItem = true;
        parameters.UseIconItem = ActorId.GoldFoil;
        parameters.OnItemDialog = DialogNames.QA5_LiesjeUseIconBladgoud;
        parameters.ActionsOnItem.AddItemToGive(ActorId.SparkPlug);

        // Adds one GoldFoil removal entry per leaf, so with amountOfLeafs at 10 the actions hold
        // ten removal entries.
        for (int i = 0; i < amountOfLeafs; i++)
        {
            parameters.ActionsOnItem.AddItemToRemove(ActorId.GoldFoil);
        }

        parameters.ActionsOnItem.SetConditionsToComplete(
            QuestId.QA5_FindGoldFoil,
            new string[]
            {
                QuestConditions.QA5_FindGoldFoil.FoundGoldfoil
            }
        );
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Throne_GoldFoil_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }

    private static readonly int amountOfLeafs = 10;
}
