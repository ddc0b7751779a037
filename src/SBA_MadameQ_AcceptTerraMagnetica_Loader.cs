/*
 * Seats Madame Q reading in her office. While the get-Terra-Magnetica quest is open, she has a
 * click dialog, and using Terra Magnetica on her removes the item, completes that quest's
 * condition and plays an item dialog.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_MadameQ_AcceptTerraMagnetica_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_MadameQ_WeighAnchorEnd_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsCompleted(QuestId.AA5_GetTerraMagnetica); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Both quests are needed, in either order. For example, if Terra Magnetica has been
            // handed over but the crew is not yet protected, she stays here with the interaction
            // switched off.
            return QuestMan.IsCompleted(QuestId.AA1_ProtectCrew) && QuestMan.IsCompleted(QuestId.AA5_GetTerraMagnetica);
        }
    }

    public override void SetActiveStoryState()
    {
        var ActorState = Actor.State;

        ActorState.CurrentScene = GlobalNames.QOfficeSceneName;
        ActorState.SpawnPoint = "MadameQReadingSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        if (ActiveInStory)
        {
            behaviourParams.UseIconItem = ActorId.TerraMagnetica;            
            behaviourParams.OnClickDialog = DialogNames.AA5_MQOnClickTerraMagnetica;
            behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.TerraMagnetica);
            behaviourParams.ActionsOnItem.SetConditionToComplete(QuestId.AA5_GetTerraMagnetica, QuestConditions.AA5_GetTerraMagnetica.GotTerraMagnetica);
            behaviourParams.OnItemDialog = DialogNames.AA5_MQUseIconTerraMagnetica;
        }
    }
}
