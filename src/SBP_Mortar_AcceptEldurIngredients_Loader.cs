using Lornevel.Story;

/// <summary>
/// Loader for the mortar accepting ingredients for Eldur.
/// Opens when the player has been assigned quest PA3_MakeEldur or is working on constructing the fire starter in PreAct6.
/// </summary>
public class SBP_Mortar_AcceptEldurIngredients_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// The mortar never advances; it keeps accepting ingredients for the rest of the story.
    /// </summary>
    public override bool IsReadyForNextBehaviour => false; //Can always accept ingredients for Eldur when assigned the quest
    
    private static bool IsEldurNeededForFireStarter
    {
        get
        {
            var fireUnderConstruction = GameController.Story.ActorMan.FindActorByObjectId(ActorId.FireStarterUnderConstruction);
            var state = fireUnderConstruction.State;
            // Eldur is needed again only if the fire starter quest is active and Eldur is neither
            // carried nor already fitted.
            return QuestMan.IsActive(QuestId.PA5_ConstructFireStarter)
                   && !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Eldur)
                   && !SBP_WasilangoFueledInventionUnderConstruction.IsPartAdded(ActorId.Eldur, state);
        }
    }

    public static bool IsAcceptingEldurIngredients
    {
        get
        {
            var isEldurQuestActive = QuestMan.IsActive(QuestId.PA3_MakeEldur);
            return isEldurQuestActive || IsEldurNeededForFireStarter;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
        Actor.State.SpawnPoint = "MortarSpawn";
        // Outside both quests the mortar is still placed in the scene but does not accept items.
        Actor.State.CurrentBehaviour = IsAcceptingEldurIngredients ? nameof(SBP_Mortar_AcceptEldurIngredients) : string.Empty;
    }
}
