/*
 * Sets Lycia at LyciaSpawn to react to the Wasilango item. Her item dialog assigns
 * PA2_BuildCrosswiseScanner and gives the crosswise scanner list. Once that quest is assigned,
 * SBP_Lycia_WaitingForPartsCrosswiseScanner_Loader follows.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Lycia_WantsYouToBuildCrosswiseScanner_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Lycia_WaitingForPartsCrosswiseScanner_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA2_BuildCrosswiseScanner); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "LyciaSpawn";
        DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.UseIconItem = ActorId.Wasilango;
        p.OnItemDialog = DialogNames.PA2_LyciaGivesQuestMakeCrosswiseScanner;
        p.ActionsOnItem.AddQuestToAssign(QuestId.PA2_BuildCrosswiseScanner);
        p.ActionsOnItem.AddItemToGive(ActorId.CrosswiseScannerList);
        // Forcing the loader on item use means assigning the quest here directly drives the switch
        // to the next loader.
        p.ForceLoaderOnItem = true;
    }
    #endregion
}
