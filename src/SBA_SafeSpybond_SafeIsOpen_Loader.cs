/*
 * Always-active loader that places the safe in the office scene with the open-safe behaviour. It
 * becomes ready for the act 4 loader once the story act reaches 4 or higher, so at act 3 it stays.
 */
using Lornevel.Story;

public class SBA_SafeSpybond_SafeIsOpen_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;
    protected override string NextStoryStateLoader => "SBA_SafeSpybond_StartAct4_Loader";

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 4;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "SafeSpybondSpawn";
        Actor.State.CurrentBehaviour = "SBA_SafeSpybond_SafeIsOpen";
    }
}
