/*
 * Runs a teacher who loops between board positions: he aligns to a nav point, plays a random
 * animation listed for it, waits until the animator moves back to idle, then walks to a different
 * random nav point. Clicking starts the recipe dialog while GiveRecipeCondition holds, and
 * otherwise plays the next teaching oneliner. When the dialog ends, the recipe is added to the
 * backpack and up to three quests are assigned with nav icons on scene states. Every change is
 * collected in the dialog's save request.
 */
using UnityEngine;
using System.Collections;
using Lornevel;
using System.Collections.Generic;
using System.Linq;
using Lornevel.Story;

public class SBD_Kosmon_GetRecipe : StoryBehaviour
{
    /// <summary>
    /// Object id of the recipe actor, looked up when the dialog ends.
    /// </summary>
    static readonly int recipeId = 102;
    OnelinerCollection teachOneliners =
    new OnelinerCollection(
    new[] {
            new[]{
                    "oneliner_Kosmon_Welcome2Learn",
                    "oneliner_Kosmon_UnexpectedVisit",
                    "oneliner_Kosmon_DidntHearYouKnock",
                    "oneliner_Kosmon_HopeYoureNotLost",
                    "oneliner_Kosmon_FreshPupil",
                    "oneliner_Kosmon_TwoLegs",
                    "oneliner_Kosmon_WelcomeZooclass",
                    "oneliner_Kosmon_Never2Young2Learn"
                    }
        });

    /// <summary>
    /// Index order matters: currentNavIndex indexes both this array, for the animation key, and
    /// navPoints, which DoInit fills in the same order.
    /// </summary>
    string[] teachNavNames = {
        "KosmonTeachNav",
        "KosmonTeachNav2",
        "KosmonWipeBoardNav"};

    /// <summary>
    /// Keys must match teachNavNames exactly; a missing key throws in StartAction.
    /// </summary>
    Dictionary<string, string[]> animationNameMapping = new Dictionary<string, string[]>()
    {
        { "KosmonTeachNav", new []{ "Talk1", "Attention2", "Attention1"} },
        { "KosmonTeachNav2", new []{ "Talk1", "Attention2", "Attention1"} },
        { "KosmonWipeBoardNav", new []{ "Attention1", "Talk2" } }
    };

    /// <summary>
    /// Clip name that marks the end of an action animation in the Action state check.
    /// </summary>
    string idleAnimName = "KosmonIdle";
    enum MyStates { StartWalking, Walking, StartAction, Action }

    MyStates myState;
    string dialogName;
    List<Transform> navPoints = new List<Transform>();
   
    int currentNavIndex;
    /// <summary>
    /// Counts oneliner clicks; the button action fires only on the tenth.
    /// </summary>
    int nbTimesBothered;

    protected override bool PreLoadOneliners
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// True only after the mission dialog is finished and before the recipe dialog is finished; it
    /// drives both the highlight and the click branch.
    /// </summary>
    bool GiveRecipeCondition
    {
        get
        {
            return
            GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA1M1_VoederVerrekijkerMissie) &&
            !GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA1M1_3_ReceptBananentaart);
        }
    }

    protected override void DoInit()
    {
        Actor.Highlighted = GiveRecipeCondition;
        dialogName = Actor.CurrentDialog;

        foreach (var navPointName in teachNavNames)
        {
            navPoints.Add(GameObject.Find(navPointName).transform);
        }
        // Starts acting at index 0, "KosmonTeachNav", which is also the loader's spawn point.
        myState = MyStates.StartAction;
        StartCoroutine(RunMyBehaviour());
    }

    IEnumerator RunMyBehaviour()
    {
        while (true)
        {
            while (Suspended)
            {
                yield return null;
            }

            switch (myState)
            {
                case MyStates.StartAction:
                    controller.AlignWithTransform(navPoints[currentNavIndex]);
                    var animationOptions = animationNameMapping[teachNavNames[currentNavIndex]];
                    // Sorting by random keys and taking the first picks one entry; at the
                    // wipe-board point this is "Attention1" or "Talk2".
                    var selectedAnim = animationOptions.OrderBy(a => Random.value).First();
                    animator.SetTrigger(selectedAnim);
                    myState = MyStates.Action;
                    break;
                case MyStates.Action:
                    // Frames outside a layer 0 transition are skipped.
                    if (!animator.IsInTransition(0))
                    {
                        break;
                    }
                    
                    var currentAnim = animator.GetCurrentAnimatorClipInfo(0);
                    var nextAnim = animator.GetNextAnimatorClipInfo(0);
                    animationOptions = animationNameMapping[teachNavNames[currentNavIndex]];
                    // Matches only a transition from a non-idle clip into idle, so the transition
                    // from idle into the action does not end the action early.
                    if (currentAnim.All(a => a.clip.name != idleAnimName) && nextAnim.Any(a => a.clip.name == idleAnimName))
                    {
                        myState = MyStates.StartWalking;
                    }
                    break;
                case MyStates.StartWalking:
                    WalkToNextDestination();
                    myState = MyStates.Walking;
                    break;

                // Stays here until OnStoppedMoving sets StartAction.
                case MyStates.Walking:
                    break;
            }
            yield return null;
        }
    }

    void WalkToNextDestination()
    {
        // Re-rolls until the index differs from the current one; with three points each roll
        // succeeds two times in three. At least two nav points are needed, or the loop never ends.
        int nextIndex = Random.Range(0, navPoints.Count);
        while (currentNavIndex == nextIndex)
        {
            nextIndex = Random.Range(0, navPoints.Count);
        }
        currentNavIndex = nextIndex;
        controller.WalkTo(navPoints[currentNavIndex].position);
    }

    void OnStoppedMoving()
    {
        myState = MyStates.StartAction;
    }

    protected override void OnClickInRange()
    {
        // A listener is added for every click while the condition holds, and it is removed at the
        // end of OnDialogEnded.
        if (GiveRecipeCondition)
        {
            Messenger.AddListener<DialogMessageArgs>
            (Messages.DialogEnded, OnDialogEnded);
            GameController.Story.StartDialog(dialogName);
            return;
        }
        // Stops any oneliner in progress before starting the next one.
        StopOneliners();
        StartCoroutine(SpeakOneliner(teachOneliners.NextSentence));
        nbTimesBothered++;
        if (nbTimesBothered == 10)
        {
            Actions.PressedButtonAction("NPC");
        }
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != dialogName) { return; }
        Actor.Highlighted = false;

        var recipe = GameController.Story.ActorMan.FindActorByObjectId(recipeId);
        recipe.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);

        var questManager = GameController.Story.QuestMan;
        var sceneStateManager = GameController.Story.SceneStateMan;

        //ingredients
        if (!questManager.IsCompleted(QuestId.DA1_FindIngredients))
        {
            questManager.AssignQuest(QuestId.DA1_FindIngredients, args.ssr);
            var ingredientsSceneState = sceneStateManager.GetSceneState(GlobalNames.StoreRoomSceneName);
            ingredientsSceneState.AddQuestNavIcon(QuestId.DA1_FindIngredients, QuestNavInfo.QuestIconType.QuestTarget, "StoreRoomStarter");
            args.ssr.Add(ingredientsSceneState);
        }

        //bakken
        var refectoriumSceneState = sceneStateManager.GetSceneState(GlobalNames.RefectoriumSceneName);
        if (!questManager.IsCompleted(QuestId.DA1_MakeMonkeyPie))
        {
            questManager.AssignQuest(QuestId.DA1_MakeMonkeyPie, args.ssr);
            refectoriumSceneState.AddQuestNavIcon(QuestId.DA1_MakeMonkeyPie, QuestNavInfo.QuestIconType.QuestTarget, "StoreroomSpawn");
            args.ssr.Add(refectoriumSceneState);
        }

        //play
        if (!questManager.IsCompleted(QuestId.DA1_UnlockPiegame))
        {
            questManager.AssignQuest(QuestId.DA1_UnlockPiegame, args.ssr);
            refectoriumSceneState.AddQuestNavIcon(QuestId.DA1_UnlockPiegame, QuestNavInfo.QuestIconType.QuestGiver, "StoreroomSpawn"); ;
            args.ssr.Add(refectoriumSceneState);
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }
}
