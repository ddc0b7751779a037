/*
 * Tomte behaviour for handing back mushrooms. Init adds a backpack target for Mushroom items. When
 * one is dropped, the target is destroyed, every Mushroom actor in the backpack is removed, and
 * the return condition is completed; the actor's dialog starts only after the save request
 * finishes. Ending that dialog assigns the dream tomte quest and, after that save, forces a loader
 * check.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBB_Tomte_BringBackMushrooms : StoryBehaviour {
    #region Initilization
    private BackpackItemTarget target;
    
    protected override void DoInit() {
        CreateTarget();
    }

    private void CreateTarget() {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.Mushroom);
    }
    #endregion
    #region ItemPicked
    private void OnItemPicked(ItemPickedParams ipp) {
        Destroy(target);

        // A single drop clears every mushroom, so a player holding three mushrooms loses all
        // three.
        IEnumerable<Actor> mushrooms = GameController.Story.BackPack.GetActorsWithObjectId(ActorId.Mushroom);
        foreach (Actor actor in mushrooms) {
            GameController.Story.BackPack.Remove(actor.Id, ipp.ssr);
            //Calls StateSaveRequest for Every mushroom item.
        }
        QuestManager questman = GameController.Story.QuestMan;
        questman.CompleteCondition(
            QuestId.BA1_ReturnMushroom,
            QuestConditions.BA1_ReturnMushroom.ReturnedMushrooms,
            ipp.ssr
        );

        ipp.ssr.AddCallback((StateSaveRequest result) => {
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
        });
        #endregion
    }

    private void OnDialogFinished(DialogMessageArgs args) {
        if (args.dialog != Actor.State.CurrentDialog) {
            return;
        }
        
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.QuestMan.AssignQuest(QuestId.BA1_SearchDreamTomte, args.ssr);


        // The loader check waits for the save so that it runs after the new quest assignment is
        // recorded.
        args.ssr.AddCallback((StateSaveRequest result) => {
            Actor.ForceLoaderCheck();
        });
    }
}
