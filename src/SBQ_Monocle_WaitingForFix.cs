/*
 * Runs the repair interaction for the actor. On init, the saved prefab and skin decide whether to
 * add a backpack item target that accepts arm items, the gummi gel, or both; if nothing needs
 * repair, charging is turned back on. A picked item removes the target. A wrong or incomplete item
 * plays a feedback dialog and rebuilds the target. An accepted item subscribes OnDialogFinished,
 * which applies the fix, checks the quest, removes the item, saves and forces a loader check.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBQ_Monocle_WaitingForFix : StoryBehaviour
{
    public static readonly string DefaultMonoclePrefab = "Monocle";
    public static readonly string DefaultSkinName = "MonocleDefault";
    /// <summary>
    /// CreateTargetIfNeeded compares the saved state against these prefab and skin values to decide
    /// which repair is still needed.
    /// </summary>
    private static readonly string MonocleNoArmPrefab = "MonocleNoArm";
    private static readonly string PinkSkinName = "MonoclePink";

    /// <summary>
    /// These are all the arm items the target accepts. Only ActorId.Arm is correct; the others get
    /// the wrong-arm dialog. After the fix, each of them is made discardable by hand.
    /// </summary>
    private static readonly ActorId[] ArmUseItems =
    {
        ActorId.Arm,
        ActorId.ArmWrong1,
        ActorId.ArmWrong2,
        ActorId.ArmWrong3,
        ActorId.ArmWrong4,
        ActorId.ArmWrong5,
        ActorId.ArmWrong6,
        ActorId.ArmWrong7
    };

    /// <summary>
    /// This is null whenever no target exists, and CreateTargetIfNeeded relies on that to avoid
    /// adding a second component.
    /// </summary>
    private BackpackItemTarget _target;
    /// <summary>
    /// The given item is remembered so it can be removed from the backpack only when a success
    /// dialog ends.
    /// </summary>
    private Actor _givenActor;

    protected override void DoInit()
    {
        // Disable charging.
        GetComponent<ElectronicsCharger>().enabled = false;
        GetComponent<UnityEngine.Animator>().SetBool("Paniced", true);
        // Charging was just turned off; CreateTargetIfNeeded turns it back on when nothing is left
        // to repair.
        CreateTargetIfNeeded();
    }

    private void OnDestroy()
    {
        // Drops any subscription still pending if the actor is destroyed during a success dialog.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void CreateTargetIfNeeded()
    {
        // Check if target was already created somewhere else.
        if (_target != null)
            return;

        var targetActors = new List<ActorId>();

        // Both checks can match, so one target may accept arms and the gel together; a no-arm
        // prefab with the pink skin gives 8 arm ids plus the gel, 9 in all.
        if (Actor.State.Prefab == MonocleNoArmPrefab)
        {
            targetActors.AddRange(ArmUseItems);
        }
        if (Actor.State.GetString(SkinChanger.SkinProperty) == PinkSkinName)
        {
            targetActors.Add(ActorId.Gummigel);
        }

        // With no repair left, charging is restored and no target is created.
        if (targetActors.Count == 0)
        {
            GetComponent<ElectronicsCharger>().enabled = true;
            return;
        }

        _target = gameObject.AddComponent<BackpackItemTarget>();
        _target.Init(Info.UseIconAnchor, targetActors.ToArray());
    }

    protected override void OnClickInRange()
    {
        GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        // Remove target so actors cannot be picked while this actor is busy.
        Destroy(_target);
        // Unity's Destroy takes effect later in the frame, so the field is cleared now to let
        // CreateTargetIfNeeded build a new target straight away on a failed attempt.
        _target = null;

        _givenActor = pickedParams.pickedItem;

        if (pickedParams.pickedItem.ActorId == ActorId.Gummigel)
        {
            OnGaveGummiGel(pickedParams.pickedItem);
            return;
        }

        if (ArmUseItems.Contains(pickedParams.pickedItem.ActorId))
        {
            OnGaveArm(pickedParams.pickedItem);
        }
    }

    private void OnGaveGummiGel(Actor gel)
    {
        var foundIds = gel.State.GetIntArray(GummiGelCombiner.FoundIdsProperty);
        // Every id in NeededActorIds must be among the gel's found ids; if even one is missing,
        // the incomplete-gel dialog plays and the target is rebuilt.
        if (GummiGelCombiner.NeededActorIds.Any(i => !foundIds.Contains((int)i)))
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.QA1_MonocleOnvolledigeGummigel);
            CreateTargetIfNeeded();
            return;
        }

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.QA1_MonocleFeedbackHulp);
    }

    private void OnGaveArm(Actor arm)
    {
        DialogManager dm = GameController.Story.DialogMan;
        BackPack bp = GameController.Story.BackPack;

        // The blueprint is checked before the arm type, so without the blueprint even the correct
        // arm is refused.
        if (!bp.ContainsActorByObjectId(ActorId.ArmBlueprint))
        {
            dm.StartDialog(DialogNames.QA1_MonocleGeenBlaudruk);
            CreateTargetIfNeeded();
            return;
        }

        if (arm.ActorId != ActorId.Arm)
        {
            dm.StartDialog(DialogNames.QA1_MonocleVerkeerdeArm);
            CreateTargetIfNeeded();
            return;
        }

        // The listener is added only on success, and the handler ignores every dialog except the
        // two success dialogs.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        GameController.Story.DialogMan.StartDialog(DialogNames.QA1_MonocleJuisteArm);
    }

    /// <summary>
    /// Both success dialogs share one cleanup. The branch applies either the gel fix (default skin,
    /// cleared portrait) or the arm fix (default prefab, arm shown, panic off, charge module and
    /// one-liners on).
    /// </summary>
    private void OnDialogFinished(DialogMessageArgs args)
    {
        if(args.dialog == DialogNames.QA1_MonocleJuisteArm ||args.dialog == DialogNames.QA1_MonocleFeedbackHulp)
        {
            if(args.dialog == DialogNames.QA1_MonocleFeedbackHulp)
            {
                Actor.State.SetString(SkinChanger.SkinProperty, DefaultSkinName);
                Actor.State.SetString(AdditionalActorPortraits.PortraitProperty, string.Empty);
                GetComponent<SkinChanger>().UpdateSkinFromState();
            }
            else if(args.dialog == DialogNames.QA1_MonocleJuisteArm)
            {
                Actor.State.Prefab = DefaultMonoclePrefab;

                // Only hide arms after giving because it can take multiple dialogs before the correct one is given.
                foreach (var id in ArmUseItems)
                {
                    var actorState = GameController.Story.ActorMan.FindActorByObjectId(id).State;
                    actorState.DiscardByHandEnabled = true;
                    args.ssr.Add(actorState, false);
                }

                GetComponent<MonocleNoArmToggle>().SetArmVisible(true);
                GetComponent<UnityEngine.Animator>().SetBool("Paniced", false);
                GetComponent<MonocleChargeElectronicsModule>().enabled = true;
                actorOneliners.enabled = true;
            }

            // This runs after either fix, so the quest check sees the updated skin or prefab in
            // Actor.State.
            FixMonocleMonitor.CheckCompleted(Actor.State, args.ssr);

            GameController.Story.BackPack.Remove(_givenActor.Id, args.ssr);
            // Removing the listener here means one success handles exactly one dialog end.
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            args.ssr.Add(Actor.State, false);
            // Re-evaluates the loader at once, so a completed QA1_FixMonocle can move the actor to
            // its next loader.
            Actor.ForceLoaderCheck();
        }
    }
}
