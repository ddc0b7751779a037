/*
 * Puts Norman at the helicopter platform on the cosmic mountain until act five. He sells fruit,
 * highlighted, only while Micky's use-fruit dialog is unfinished and the backpack holds fewer than
 * two fruit. Otherwise his behaviour is cleared.
 */
using System.Linq;
using Lornevel.Story;

public class SBA_Norman_SellingFruit_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Norman_StartAct5_Loader).ToString();

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 5;

    /// <summary>
    /// Example: with one fruit and Micky not yet fed, the count is 1, which is below 2, so selling
    /// stays on. Holding a second fruit or finishing Micky's dialog turns it off at the next state
    /// set.
    /// </summary>
    protected override bool ActiveInStory =>
        !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_MickyUseIconFruit)
        && GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Fruit).Count() < 2;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "NormanHelicopterPlatformIdleSpawn";

        if (ActiveInStory)
        {
            var behaviourSettings = ApplyBehaviourParameters<SellingStoryBehaviourParameters>();

            behaviourSettings.HighlightOnStart = true;
            behaviourSettings.DisableHighlightOnDialog = true;

            behaviourSettings.OnClickDialog = DialogNames.AA4_NormanSellingFruit;
            behaviourSettings.AddAcceptedDialogNode(6);

            // Two per purchase, the same count as neededAmountOfEachItem in
            // SBA_Micky_WaitingForFood and the threshold in ActiveInStory above.
            behaviourSettings.AmountOfItemsToGive = 2;
            behaviourSettings.ActorIdToPurchase = ActorId.Fruit;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
