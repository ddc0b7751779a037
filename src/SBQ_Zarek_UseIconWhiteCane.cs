/*
 * Zarek step where the right cane must be picked from the backpack. A wrong cane plays a feedback
 * dialog and rebuilds the target. The right cane plays the use-icon dialog, removes the cane,
 * completes FoundWhitecane and adds a duplicate KwakOintment actor to the backpack, all on one
 * save request. The request's callback forces a loader check, shows the cane, triggers the sitting
 * animation and moves Zarek.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_Zarek_UseIconWhiteCane : StoryBehaviour
{
    /// <summary>
    /// The target accepts all five canes, but only ActorId.WhiteCane counts as right in
    /// OnItemPicked.
    /// </summary>
    private static readonly ActorId[] whiteCanes =
    {
        ActorId.WhiteCane,
        ActorId.CaneWrong1,
        ActorId.CaneWrong2,
        ActorId.CaneWrong3,
        ActorId.CaneWrong4
    };

    private BackpackItemTarget target;

    protected override void DoInit()
    {
        CreateTargetIfNeeded();
    }

    /// <summary>
    /// Clicking replays the actor's current dialog, which the loader sets to the mission dialog.
    /// </summary>
    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void CreateTargetIfNeeded()
    {
        if (target != null)
        {
            return;
        }

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, whiteCanes);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);
        // Destroy is deferred to the end of the frame, so without this the check in
        // CreateTargetIfNeeded would still see a target and skip rebuilding it.
        target = null;

        if (ipp.pickedItem.ActorId != ActorId.WhiteCane)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.QA5_ZarekFeedbackVerkeerdeStok);
            CreateTargetIfNeeded();
        }
        else
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.QA5_ZarekUseIconBlindenstok);
            GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
            GameController.Story.QuestMan.CompleteCondition(QuestId.QA5_FindWhiteCane, QuestConditions.QA5_FindWhiteCane.FoundWhitecane, ipp.ssr);

            Actor kwakOintment = GameController.Story.ActorMan.FindActorByObjectId(ActorId.KwakOintment);
            // Duplicates the ointment actor by id with empty strings for the other three
            // arguments, initialises it in the current scene, and adds it only when new.
            Actor duplicatedKwakOintment = GameController.Story.ActorMan.CreateDuplicate(
                kwakOintment.Id,
                string.Empty,
                string.Empty,
                string.Empty
            );
            duplicatedKwakOintment.Init(MonoSingleton<GameController>.Instance.CurrentScene);
            duplicatedKwakOintment.AddToBackPack(ipp.ssr, AddToBackpackAcquireOption.WhenNew);

            ipp.ssr.AddCallback(result =>
            {
                Actor.ForceLoaderCheck();

                if (GetComponent<Zarek>() != null)
                {
                    GetComponent<Zarek>().SetWhiteCaneEnable(true);
                }

                if (GetComponent<Animator>() != null)
                {
                    GetComponent<Animator>().SetTrigger("SittingChairStick");
                }

                // Moves Zarek to the same spawn the has-cane loader uses, matching both position
                // and rotation.
                Transform spawnPoint = GameObject.Find("ZarekSittingStickSpawn").transform;
                gameObject.transform.position = spawnPoint.position;
                gameObject.transform.rotation = spawnPoint.rotation;
            });
        }
    }
}
