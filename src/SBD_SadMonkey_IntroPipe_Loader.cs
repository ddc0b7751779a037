/*
 * Places the monkey at MonkeyStartSpawn in DierieAct5ApenSalonSceneName with
 * DA5_PinguinGeeftMissie and is always active. After quest DA5_FindPIN completes, it hands over to
 * SBD_SadMonkey_UseIconPicture_Loader and saves the state.
 */
using Lornevel.Story;

public class SBD_SadMonkey_IntroPipe_Loader : StoryBehaviourLoader
{
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.DierieAct5ApenSalonSceneName;
        Actor.State.SpawnPoint = "MonkeyStartSpawn";
        Actor.State.CurrentBehaviour = "SBD_SadMonkey_IntroPipe";
        Actor.State.CurrentDialog = DialogNames.DA5_PinguinGeeftMissie;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBD_SadMonkey_UseIconPicture_Loader";

        new StateSaveRequest(Actor.State).Execute();
    }

    protected override bool ActiveInStory
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Matches the quest on which the behaviour enables oneliners.
    /// </summary>
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FindPIN); } }
}
