/*
 * Keeps the actor in VernieLavaVillage while the sugar bean quest is open or a Balloon is in the
 * backpack. It sets click and item reactions for whichever of the two holds, and never advances to
 * another loader.
 */
using Lornevel.Story;

public class SBV_Verna_SugarBeansInProgress_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// The loop makes two passes, each queuing one Balloon removal for the handover.
    /// </summary>
    private const int AmountOfBalloons = 2;

    protected override bool ActiveInStory
    {
        get { return DistributingSugarBeans || ShouldReceiveBalloons; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    private bool ShouldReceiveBalloons
    {
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Balloon); }
    }

    private bool DistributingSugarBeans
    {
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.VA4_DistributeSugarBeans); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "VernaSpawn";

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        // If no Balloon is carried, only the click dialog is set, and CurrentBehaviour keeps the
        // value it already had.
        if (DistributingSugarBeans)
        {
            dsbp.OnClickDialog = DialogNames.VA4_VernaGeeftMissieDoopsuiker;
        }

        if (ShouldReceiveBalloons)
        {
            // Both reactions can be set together: with the quest open and a Balloon carried, the
            // mission dialog and the Balloon handover (which gives Firewings) are both configured.
            dsbp.UseIconItem = ActorId.Balloon;
            dsbp.OnItemDialog = DialogNames.VA4_VernaUseIconBallonnen;
            dsbp.ForceLoaderOnItem = true;
            for (int i = 0; i < AmountOfBalloons; ++i)
            {
                dsbp.ActionsOnItem.AddItemToRemove(ActorId.Balloon);
            }
            dsbp.ActionsOnItem.AddItemToGive(ActorId.Firewings);

            Actor.State.CurrentBehaviour = "SBV_Verna_SugarBeansInProgress";
        }
    }

    public override void SetNextStoryState()
    {
    }
}
