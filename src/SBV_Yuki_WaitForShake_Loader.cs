/// <summary>
/// Places Yuki in the swamp. Until quest VA1_MakeFirecocktailYuki is completed, it runs
/// SBV_Yuki_WaitForShake with the fire cocktail mission dialog. Once VA1_MakePieAndShakeForYuki is
/// completed, it moves to SBV_Yuki_WantsAnotherSushiPie_Loader.
/// </summary>
public class SBV_Yuki_WaitForShake_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.VA1_MakeFirecocktailYuki);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_MakePieAndShakeForYuki);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        Actor.State.SpawnPoint = "SpawnPointYuki";
        // After the fire cocktail quest, Yuki stays at her spawn point but runs no behaviour until
        // the combined quest completes.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
        else
        {
            Actor.State.CurrentBehaviour = "SBV_Yuki_WaitForShake";
            Actor.State.CurrentDialog = DialogNames.VA1_YukiGeeftMissieVuurcocktail;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Yuki_WantsAnotherSushiPie_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
