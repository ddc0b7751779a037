/*
 * Drives the pie flamingo: it hands out the pie recipes, accepts baked pies from the backpack and
 * puts each accepted pie on its own table spot in the circus scene. Start waits for story state
 * and then for actors to load, restores the recipe pile and the table decorations, and only then
 * subscribes to quest completion and reports itself loaded. Clicking the pile puts every missing
 * recipe actor in the backpack and opens a pie target. Picking a pie on that target matches its
 * decorations against the recipe table and completes the matching quest condition. When the bake
 * quest completes, leftover recipes become discardable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

public class Act3_PieFlamingoBehaviour : MonoBehaviour, ISceneLoadable, IPointerClickHandler
{
    private static readonly float InteractionDistance = 3f;

    /// <summary>
    /// Maps each recipe actor id to the decoration ids a pie needs, and a pie matches when its
    /// decorations include every listed id, extras allowed. The keys are also the recipe actors
    /// given out and, as invariant-culture strings, the condition names of the bake quest.
    /// </summary>
    public static readonly Dictionary<int, string[]> possiblePieSollutions = new Dictionary<int, string[]>
    {
        {(int) ActorId.PiePepperGarlic, new[] {"FirePepper", "Garlic"}},
        {(int) ActorId.PieBerryDragon, new[] {"StrawBerry", "DragonSlime"}},
        {(int) ActorId.PieSunflower, new[] {"SunFlower"}},
        {(int) ActorId.PieMagicBall, new[] {"MagicBall"}},
        {(int) ActorId.PieApple, new[] {"Apple"}}
    };

    public GameObject recipePile;

    public Transform useIconAnchor;

    /// <summary>
    /// Each entry ties a recipe id to a table spawn point and to the objects hidden once a pie for
    /// that recipe is placed. SetPieOnTable looks entries up by recipe, and Start hides the objects
    /// of spots already holding a pie.
    /// </summary>
    public PiePosition[] piePositions = new[]
    {
        new PiePosition(ActorId.PiePepperGarlic, null, null),
        new PiePosition(ActorId.PieBerryDragon, null, null),
        new PiePosition(ActorId.PieSunflower, null, null),
        new PiePosition(ActorId.PieMagicBall, null, null),
        new PiePosition(ActorId.PieApple, null, null)
    };

    /// <summary>
    /// Portrait textures read once in Start and passed to every StartDialog call here.
    /// </summary>
    private Dictionary<string, Texture2D> dialgoParams;
    /// <summary>
    /// Most recently added pie target; OnItemPicked destroys it before handling the pick.
    /// </summary>
    private BackpackItemTarget target;
    public bool IsLoadableLoaded { get; private set; }
    public bool UnregisterWhenFinished { get { return true; } }

    /// <summary>
    /// True while the bake quest is unfinished and at least one recipe actor is missing from the
    /// backpack. An empty backpack gives true; holding all five recipes gives false.
    /// </summary>
    private bool RecipesVisible
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.DA3_BakePartyPies) && !possiblePieSollutions.Keys.All(i => GameController.Story.BackPack.ContainsActorByObjectId(i));
        }
    }

    private bool PlayerIsInRange
    {
        get
        {
            return Vector3.Distance(transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) <= InteractionDistance;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        // Marks the event as used so it is not handled again after this click.
        eventData.Use();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        if(args.quest.Id != (int)QuestId.DA3_BakePartyPies)
            return;

        // Only recipes still in the backpack get the discard flag, and their states join the
        // quest's save request so they are stored with the completion.
        foreach (int i in possiblePieSollutions.Keys.Where(id => GameController.Story.BackPack.ContainsActorByObjectId(id)))
        {
            var actors = GameController.Story.ActorMan;
            Actor pie = actors.FindActorByObjectId(i);
            pie.State.SetBool("discardbyhandenabled", true);
            args.ssr.Add(pie.State);
        }

        var sceneState = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
        sceneState.RemoveQuestNavIcon(QuestId.DA3_BakePartyPies, QuestNavInfo.QuestIconType.QuestTarget, "navpoint75");
    }

    private IEnumerator Start()
    {
        dialgoParams = GetComponent<DialogPortraitContainer>().AsDictionary;

        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

        var questMan = GameController.Story.QuestMan;

        GetComponent<Animator>().SetTrigger("Idle1");
        // Highlight the pile while recipes remain to be picked up. Once all are held and baking is
        // active, the pie target opens straight away so a reloaded scene can still accept pies.
        if (RecipesVisible)
        {
            recipePile.AddComponent<ActorHighlight>();
        }
        else if (questMan.IsActive(QuestId.DA3_BakePartyPies))
        {
            CreateTargetIfNeeded();
        }

        recipePile.SetActive(RecipesVisible);

        // Pie positions can only be checked after actors have started and restored their scene and
        // spawn point.
        while (!GameController.Story.ActorMan.AreActorsStarted)
            yield return null;

        var allPies = GameController.Story.ActorMan.FindActorsByObjectId((int)ActorId.Pie);

        foreach (PiePosition pos in piePositions)
        {
            // A spot counts as filled when any pie actor is saved in the circus scene at that
            // spot's spawn point name, which restores what SetPieOnTable stored.
            if (allPies.Any(pie => pie.State.CurrentScene == GlobalNames.DierieAct3CircusSceneName && pie.State.SpawnPoint == pos.spawnPosition.name))
            {
                foreach (var go in pos.objectsToHide)
                {
                    go.SetActive(false);
                }
            }
        }

        if (questMan.IsCompleted(QuestId.DA3_BakePartyPies))
        {
            gameObject.SetActive(false);
            recipePile.SetActive(false);
        }

        // Subscribed only after the restore above; OnDestroy removes it again.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
        IsLoadableLoaded = true;
    }

    public void OnRecipePileClicked(GameObject go)
    {
        go.SetActive(false);

        MonoSingleton<GameController>.Instance.PlayerController.SendMessage("OnSoundCue", "pickup",SendMessageOptions.DontRequireReceiver);
        
        var actors = GameController.Story.ActorMan;

        var ssr = new StateSaveRequest();
        // This is a lazy query evaluated in the loop, so recipes already held are skipped and each
        // missing one is added once.
        var candidates = possiblePieSollutions.Keys.Where(i => !GameController.Story.BackPack.ContainsActorByObjectId(i));
        foreach (int i in candidates)
        {
            Actor pie = actors.FindActorByObjectId(i);
            pie.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
        }

        var questMan = GameController.Story.QuestMan;
        questMan.CompleteCondition(QuestId.DA3_FetchRecipes, QuestConditions.DA3_FetchRecipes.FetchedRecipes, ssr);
        questMan.AssignQuest(QuestId.DA3_FetchIngredients, ssr);
        // The pie target is created only when the save request runs its callback.
        ssr.Execute(r => CreateTargetIfNeeded());

    }

    private void OnClick()
    {
        if (PlayerIsInRange)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA3_Taartflamingo, dialgoParams);
        }
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);
        QuestManager questMan = GameController.Story.QuestMan;
        ActorState ab = ipp.pickedItem.State;
        // Decoration ids of the picked pie, enumerated again for each ingredient test below.
        var pieDecos = ab.GetObject("piedata").GetArray("deco").Select(deco => deco.Obj.GetString("id"));

        var dialog = GameController.Story.DialogMan.GetDialogState(DialogNames.DA3_TaartflamingoUseIcon);
        // Takes the first key in the dictionary's enumeration whose ingredients are all present,
        // and FirstOrDefault yields 0 when none match. For example, decorations {StrawBerry} alone
        // give 0, while {SunFlower, Apple} match both the sunflower and apple entries and the
        // earlier one wins.
        int recipe = possiblePieSollutions.Keys.FirstOrDefault(i => possiblePieSollutions[i].All(ingredient => pieDecos.Contains(ingredient)));
        if (!dialog.HasValue("lastUsedRecipe"))
            dialog.SetNumber("lastUsedRecipe", -1);

        // A recipe whose condition is already completed is treated as no match, so a second pie of
        // the same kind is refused.
        if (questMan.GetQuest(QuestId.DA3_BakePartyPies).HasCompletedCondition(recipe.ToString(CultureInfo.InvariantCulture)))
        {
            recipe = 0;
        }

        // Stores the outcome in the use-icon dialog's state, where 0 marks a refused or unmatched
        // pie.
        dialog.SetNumber("lastUsedRecipe", recipe);
        ipp.ssr.Add(dialog);

        // An accepted pie leaves the backpack; a refused pie stays and a fresh target opens so
        // another pie can be tried.
        if (recipe != 0)
        {
            GameController.Story.BackPack.Remove(ab.StateId, ipp.ssr);
        }
        else
        {
            CreateTargetIfNeeded();
        }

        if (recipe != 0)
        {
            questMan.CompleteCondition(QuestId.DA3_BakePartyPies, recipe.ToString(), ipp.ssr);
            // After saving, OnConditionCompleted reopens the target unless this condition finished
            // the quest.
            ipp.ssr.AddCallback(saveRequest => OnConditionCompleted());

            SetPieOnTable(recipe, ipp.pickedItem);
        }

        // The use-icon dialog starts after the save for both outcomes.
        ipp.ssr.AddCallback(result => GameController.Story.DialogMan.StartDialog(DialogNames.DA3_TaartflamingoUseIcon, dialgoParams));
    }

    private void OnConditionCompleted()
    {
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA3_BakePartyPies))
            CreateTargetIfNeeded();
    }

    /// <summary>
    /// Hides the spot's objects, saves the pie's new scene, spawn point and behaviour, then
    /// reinitialises it in the current scene. Returns without changes when no position has the
    /// recipe.
    /// </summary>
    private void SetPieOnTable(int recipeUsed, Actor pieToSet)
    {
        PiePosition posInfo = piePositions.FirstOrDefault(p => p.recipe == recipeUsed);
        if (posInfo == null)
            return;

        foreach (var go in posInfo.objectsToHide)
        {
            go.SetActive(false);
        }

        pieToSet.State.CurrentScene = GlobalNames.DierieAct3CircusSceneName;
        pieToSet.State.SpawnPoint = posInfo.spawnPosition.name;
        pieToSet.State.CurrentBehaviour = typeof(SimpleGeneratePie).ToString();

        var ssr = new StateSaveRequest();
        ssr.Add(pieToSet.State);
        // Saved in its own request, separate from the pick's request.
        ssr.Execute();

        pieToSet.Init(MonoSingleton<GameController>.Instance.CurrentScene);
    }

    /// <summary>
    /// Adds a new target accepting pie actors at useIconAnchor; the field keeps only the latest
    /// one.
    /// </summary>
    private void CreateTargetIfNeeded()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(useIconAnchor, (int)ActorId.Pie);
    }
}
