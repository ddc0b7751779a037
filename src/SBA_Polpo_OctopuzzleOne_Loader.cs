/*
 * Polpo's octopuzzle state, kept until act 2, when the act 2 start loader follows. While the harp
 * is not in the backpack and the get-harp quest is not completed, Polpo is highlighted, a click
 * plays the puzzle-giving dialog, and SBA_Polpo_OctopuzzleOne runs. Otherwise the actor has no
 * behaviour.
 */
using Lornevel.Story;

public class SBA_Polpo_OctopuzzleOne_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Harp) && !QuestMan.IsCompleted(QuestId.AA1_GetHarp); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 1; }
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Polpo_StartAct2_Loader).Name; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";

        if(ActiveInStory)
        {
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.HighlightOnStart = true;
            parameters.OnClickDialog = DialogNames.AA1_PolpoGivesOctopuzzleOne;

            Actor.State.CurrentBehaviour = typeof(SBA_Polpo_OctopuzzleOne).Name;
        }
        else
            Actor.State.CurrentBehaviour = string.Empty;
    }
}
