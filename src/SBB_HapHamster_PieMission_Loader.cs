/*
 * Decides HapHamster's scene, spawn, dialog and behaviour in the Refectorium around the candy-pie
 * mission. It hands over to the CocktailRecipe loader once BA2_MakeSweetLongCocktail is assigned.
 */
using UnityEngine;
using Lornevel.Story;

public class SBB_HapHamster_PieMission_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        // True only while BA1_CureSpeurneusAndDragon is active and BA1_MakeCandyPie is not yet
        // completed. Once the pie quest completes, SetActiveStoryState takes the else branch.
        get { return GameController.Story.QuestMan.IsActive(QuestId.BA1_CureSpeurneusAndDragon) && 
            !GameController.Story.QuestMan.IsCompleted(QuestId.BA1_MakeCandyPie); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.BA2_MakeSweetLongCocktail); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        // The scene is set in both cases. Only the spawn, dialog and behaviour depend on whether
        // the mission is running.
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "HapHamsterTalkSpawn";
            Actor.State.CurrentDialog	= DialogNames.BA1_HapHamsterRecept;
            Actor.State.CurrentBehaviour = "SBB_HapHamster_PieMission";
        }
        else
        {
            // this loader is basically also responsible for spawning HapHamster back in the Refectorium
            Actor.State.SpawnPoint = "HapHamsterCookingSpawn";
            Actor.State.CurrentDialog = string.Empty;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_HapHamster_CocktailRecipe_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
