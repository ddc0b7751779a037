using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Hydira's story state between being asked for a new song and handing over the key, entered once
/// AA5_NewSongForHydira is assigned.
/// </summary>
public class SBA_Hydira_NeedsNewSong_Loader : StoryBehaviourLoader {


    protected override string NextStoryStateLoader
    {
        get { return "SBA_Hydira_GivesKey_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Completing the quest here is what moves Hydira on to the key-giving state.
        get { return QuestMan.IsCompleted(QuestId.AA5_NewSongForHydira); }
    }

    public override void SetActiveStoryState()
    {
        //AA5
        //Niveau * Marché cosmique
        //Point d'apparition * HydiraCosmicMountainSingingSpawn (Départ)
        //Comportement * SBA_Hydira_NeedsNewSong

        //Dialogue en clic * AA5_HydiraOnClickMusicBox
        //Objet en clic * MusicboxSpybond
        //	Ajouter l’objet * Harp
        //		Retirer l’objet * MusicboxSpybond
        //Dialogue en Item * AA5_HydiraUseIconMusicBox
        //Destination si un objet ne provoque pas de dialogue *SBA_Hydira_GivesKey_Loader

        var ActorState = Actor.State;

        ActorState.CurrentScene = GlobalNames.AquarieCosmicMountain;
        ActorState.SpawnPoint = "HydiraCosmicMountainSingingSpawn";

        // Click and item parameters only take effect with the SBA_Hydira_NeedsNewSong behaviour
        // assigned at the end.
        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        behaviourParams.OnClickDialog = DialogNames.AA5_HydiraOnClickMusicBox;
        behaviourParams.HighlightOnStart = false;

        // Using the music box gives the Harp and removes the music box in the same action, and it
        // completes the quest condition that IsReadyForNextBehaviour waits on.
        behaviourParams.UseIconItem = ActorId.MusicboxSpybond;
        behaviourParams.ActionsOnItem.AddItemToGive(ActorId.Harp);
        behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.MusicboxSpybond);
        behaviourParams.ActionsOnItem.SetConditionToComplete(QuestId.AA5_NewSongForHydira, QuestConditions.AA5_NewSongForHydira.GaveNewSong);
        behaviourParams.OnItemDialog = DialogNames.AA5_HydiraUseIconMusicBox;
        // Left false, so the item dialog finishing does not by itself run the next loader.
        behaviourParams.ForceLoaderOnItem = false;

        ActorState.CurrentBehaviour = "SBA_Hydira_NeedsNewSong";
    }
}
