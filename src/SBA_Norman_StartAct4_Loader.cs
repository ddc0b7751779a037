/*
 * Keeps Norman idle at the helicopter platform with no behaviour until Micky's needs-food dialog
 * has finished, the same trigger that moves Micky on. Then it switches to the fruit-selling
 * loader.
 */
using Lornevel.Story;

public class SBA_Norman_StartAct4_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Norman_SellingFruit_Loader).ToString();

    public override bool IsReadyForNextBehaviour => GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_MickyNeedsFood);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "NormanHelicopterPlatformIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
