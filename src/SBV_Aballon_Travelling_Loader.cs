/*
 * Places Aballon in whichever travelling scene is loaded and hands control to
 * SBV_Aballon_Travelling. While VA4_DistributeSugarBeans is assigned and Aballon's condition is
 * still open, giving sugar beans completes that condition, swaps the beans for balloons and forces
 * a loader check. IsReadyForNextBehaviour always returns false and SetNextStoryState is empty, so
 * this loader stays in place.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class SBV_Aballon_Travelling_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// Number of balloons given for each sugar-bean hand-in; with 2, the loop below adds two
    /// AddItemToGive actions.
    /// </summary>
    private static readonly int AmountOfBalloons = 2;
    private static readonly string Character = QuestConditions.VA4_DistributeSugarBeans.Aballon;

    private readonly string[] travellingScenes = { GlobalNames.VernieKwatTowerExterior, GlobalNames.VernieVolcano };

    #region Protected methods

    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }
    #endregion

    #region Public methods

    public override void SetActiveStoryState()
    {
        var scene = MonoSingleton<GameController>.Instance.CurrentScene;
        // In any scene outside travellingScenes the method returns before touching the actor's
        // state or its parameters.
        if (!travellingScenes.Contains(scene))
        {
            return;
        }

        Actor.State.CurrentScene = scene;
        Actor.State.SpawnPoint = "AballonSpawn";
        
        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        if (ShouldReceiveSugarBeans)
        {
            param.UseIconItem = ActorId.SugarBeans;

            param.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_DistributeSugarBeans, Character);
            param.ActionsOnItem.AddItemToRemove(ActorId.SugarBeans);
            for (int i = 0; i < AmountOfBalloons; i++)
            {
                param.ActionsOnItem.AddItemToGive(ActorId.Balloon);
            }

            param.OnItemDialog = DialogNames.VA4_AballonUseIconDoopsuiker;
            param.ForceLoaderOnItem = true;
        }

        param.HighlightOnStart = true;
        // In the tower exterior a click opens VA4_AballonPendelenInDeVulkaan; in the volcano it
        // opens VA4_AballonAankomstEnPendelen. Both dialogs are in the travel list of
        // SBV_Aballon_Travelling.
        param.OnClickDialog = MonoSingleton<GameController>.Instance.CurrentScene == GlobalNames.VernieKwatTowerExterior ? DialogNames.VA4_AballonPendelenInDeVulkaan : DialogNames.VA4_AballonAankomstEnPendelen;
        Actor.State.CurrentBehaviour = "SBV_Aballon_Travelling";
    }
    
    public override void SetNextStoryState()
    {
    }
    #endregion

    #region Private methods

    private bool ShouldReceiveSugarBeans
    {
        get
        {
            var quest = GameController.Story.QuestMan.GetQuest(QuestId.VA4_DistributeSugarBeans);
            return quest.Assigned && !quest.HasCompletedCondition(Character);
        }
    }

    #endregion
}
