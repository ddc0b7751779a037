/*
 * Sets up the occupied toilet's click dialog for the wakame quest. While AA3_GrowWakame is
 * unassigned, the dialog assigns it, starts highlighted, drops the highlight on dialog and
 * requests a forced loader check. Afterwards the same dialog plays without those actions. It moves
 * on to the use-wakame loader once the backpack holds the Wakame actor.
 */
using Lornevel.Story;

public class SBA_Toilet_GivesQuestGrowWakame_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return typeof(SBA_Toilet_UseWakame_Loader).Name; } }
    /// <summary>
    /// True only until the dialog below has assigned AA3_GrowWakame.
    /// </summary>
    protected override bool ActiveInStory { get { return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA3_GrowWakame).Equals(false); } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Wakame); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "ToiletPortAquasSpawn";
        Actor.State.Prefab = "ToiletOccupied";

        var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        if (ActiveInStory) {
            behaviourParameters.OnClickDialog = DialogNames.AA3_SeaCowGivesQuestGrowWakame;
            behaviourParameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_GrowWakame);
            behaviourParameters.HighlightOnStart = true;
            behaviourParameters.DisableHighlightOnDialog = true;
            // Lets the dialog itself trigger the loader check, since this loader registers no
            // quest listener.
            behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else {
            // Same dialog without quest assignment or highlight, so talking again has no further
            // effect on quest state.
            behaviourParameters.OnClickDialog = DialogNames.AA3_SeaCowGivesQuestGrowWakame;
        }
    }
}
