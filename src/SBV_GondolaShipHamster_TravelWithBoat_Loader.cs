/*
 * Places the gondola in whichever of the two scenes the player is in, once VA1_LureSchipHamster is
 * completed. Clicking it highlights nothing further and opens the travel dialog. The loader is
 * never ready, so the gondola keeps this behaviour. System.Linq supplies Contains on the scene
 * array.
 */
using System.Linq;

/// <summary>
/// Bepaalt de gondel met een keuze dialoog tussen Vermiljoen en moeras!
/// </summary>
public class SBV_GondolaShipHamster_TravelWithBoat_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// The only scenes where the gondola appears.
    /// </summary>
    string[] scenes = new string[] { GlobalNames.VernieLavaVillage, GlobalNames.VernieSwamp };

    #region StoryBehaviourLoader implementation

    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_LureSchipHamster);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        // In any other scene, or before the quest is done, the actor state is left unchanged.
        if(!scenes.Contains(GameController.Instance.CurrentScene) || !ActiveInStory) {
            return;
        }
        // The actor follows the player's current scene, so the same actor serves both ends of the
        // route.
        Actor.State.CurrentScene = GameController.Instance.CurrentScene;
        Actor.State.SpawnPoint = "GondolaShipHamsterSpawn";

        DefaultStoryBehaviourParameters behaviourParam = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParam.HighlightOnStart = true;
        behaviourParam.DisableHighlightOnDialog = true;
        behaviourParam.OnClickDialog = DialogNames.VA2_GondolaSchipHamsterReizen;
        Actor.State.CurrentBehaviour = "SBV_GondolaShipHamster_TravelWithBoat";
    }

    public override void SetNextStoryState()
    {


    }
    #endregion
}
