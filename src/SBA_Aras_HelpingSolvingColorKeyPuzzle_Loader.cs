/*
 * Runs the colour-key puzzle behaviour in the office while the monocle quest is incomplete,
 * leaving Aras without a behaviour afterwards, and moves on to the act-5 loader once the story
 * reaches act 5 or later.
 */
using Lornevel.Story;

public class SBA_Aras_HelpingSolvingColorKeyPuzzle_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_Aras_StartAct5_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 5;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.AA4_FindColorKeyMonocle);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "ArasNavigatiaReadingSpawn";
        if(ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SBA_Aras_HelpingSolvingColorKeyPuzzle";
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
