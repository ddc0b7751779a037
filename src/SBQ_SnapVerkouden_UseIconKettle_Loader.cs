/*
 * Keeps Snap at the tower with the kettle interaction. Clicking Snap repeats the Kahatsjie dialog.
 * Using a Kettle plays QA5_SnapUseIconKettle through a behaviour that starts the minigame. This
 * loader's readiness check always returns false and SetNextStoryState is empty, so it is the last
 * loader in Snap's chain.
 */
using Lornevel.Story;

/// <summary>
/// Sets all properties that define that you can obtain the Snot Sorter minigame here using icon-items
/// </summary>
public class SBQ_SnapVerkouden_UseIconKettle_Loader : StoryBehaviourLoader
{
    #region Behaviours
    protected override bool ActiveInStory { get { return true; } }

    public override bool IsReadyForNextBehaviour
    {
        // With this always false, this loader never reports readiness on its own.
        get { return false; }
    }


    public override void SetActiveStoryState()
    {
        ActorStoryParameter psrActor = Actor.State;
        psrActor.CurrentScene = GlobalNames.QuestieKwoetTowerExterior;
        psrActor.SpawnPoint = "SnapVerkoudenSpawn";

        var myBehaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        myBehaviourParameters.HighlightOnStart = false;
        myBehaviourParameters.OnClickDialog = DialogNames.QA5_SnapKahatsjie;
        myBehaviourParameters.UseIconItem = ActorId.Kettle;
        myBehaviourParameters.OnItemDialog = DialogNames.QA5_SnapUseIconKettle;

        // Names the behaviour class that starts the minigame when an item is used.
        psrActor.CurrentBehaviour = nameof(SBQ_SnapVerkouden_UseIconKettle);
    }

    public override void SetNextStoryState()
    {
    }

    #endregion
}
