/*
 * Tracks ingredients handed to the elixir machine and starts a timed brew once the set is
 * complete. Items used on the machine come in through OnItemPicked. They are removed from the
 * backpack and counted into the elixiritems array of {id, count} objects, with each count capped
 * at its recipeItems totalNeeded. CheckRecipe then ticks finished items on the LifeElixirRecipe
 * checklist, and once all seven are full it stamps startedWorking, which GetCurrentState reads
 * back. Bribrabread takes its own path that checks its decorations first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class SBB_ElixirMachine : StoryBehaviour
{
    /// <summary>
    /// Actor state key of an array of {id, count} objects, where id is the numeric ActorId.
    /// </summary>
    public static readonly string MachineItemsProperty = "elixiritems";
    /// <summary>
    /// Actor state key; its mere presence means brewing has begun, and its value is the start time
    /// as DateTime.ToBinary() in decimal text.
    /// </summary>
    public static readonly string StartedWorkingProperty = "startedWorking";

    /// <summary>
    /// Required ingredients and amounts; CheckRecipe needs all seven entries full before brewing.
    /// Every id stored in elixiritems must be a key here, or the indexer lookups throw.
    /// </summary>
    public static readonly Dictionary<ActorId, ElixirItemData> recipeItems = new Dictionary<ActorId, ElixirItemData>
        {
            { ActorId.SilverParticles,  new ElixirItemData{totalNeeded = 20, checklistName = "silverparticles"}},
            { ActorId.ForgetMeNot, new ElixirItemData{totalNeeded = 5, checklistName = "forgetmenot"}},
            { ActorId.ElfDust,      new ElixirItemData{ totalNeeded = 1, checklistName = "elfdust"}},
            { ActorId.MagentaMushroom,  new ElixirItemData{ totalNeeded = 1, checklistName = "magentamushroom"}},
            { ActorId.FourLeafClover, new ElixirItemData{totalNeeded = 13, checklistName = "fourleafclover"}},
            { ActorId.Bribrabread, new ElixirItemData{ totalNeeded = 1, checklistName = "squirrelbread"}},
            { ActorId.ReasonLeaves, new ElixirItemData{ totalNeeded = 2, checklistName = "reasonleaves"}}
       };

    static readonly string IncorrectBreadOneliner = "Levenselixer";
    /// <summary>
    /// Compared against the bread's decoration ids after lowercasing; all four must be present,
    /// extras are allowed.
    /// </summary>
    static readonly string[] NeededBreadDecos = { "almond", "raisin", "lettice", "cheese" };

    public struct ElixirItemData
    {
        public string checklistName;
        public int totalNeeded;
    }

    public enum State
    {
        WaitingForIngredients,
        Brewing,
        DoneBrewing
    }

    /// <summary>
    /// Reads the machine actor through ActorMan, so it works without an instance. With no actor or
    /// no stamp the machine is waiting; otherwise the stamp is parsed back and the brew counts as
    /// done one second after it, against local DateTime.Now.
    /// </summary>
    public static State GetCurrentState()
    {
        var ingredientMachineState = GameController.Story.ActorMan.GetActorByStateId(InstanceIds.ElixirMachine);
        if (ingredientMachineState == null || !ingredientMachineState.State.HasValue(StartedWorkingProperty))
        {
            return State.WaitingForIngredients;
        }
        var savedTime = Int64.Parse(ingredientMachineState.State.GetString(StartedWorkingProperty));
        var startedWorkingTime = DateTime.FromBinary(savedTime);
        var doneWorkingTime = startedWorkingTime.Add(new TimeSpan(0, 0, 1));

        return DateTime.Now > doneWorkingTime ? State.DoneBrewing : State.Brewing;
    }

    private BackpackItemTarget target;

    /// <summary>
    /// CheckRecipe runs on load so checklist ticks and the brew start catch up with stored counts
    /// before SetBrewing is considered.
    /// </summary>
    protected override void DoInit()
    {
        CreateIconIfNeeded();

        var ssr = new StateSaveRequest();
        CheckRecipe(ssr);
        ssr.Execute();

        if (GetCurrentState() == State.Brewing)
        {
            GetComponent<ElixirMachine>().SetBrewing();
        }
    }

    private void CreateIconIfNeeded()
    {
        // Start from every recipe id and drop the full ones; fourleafclover at 13 of 13 is
        // dropped, at 12 it stays.
        var inactiveItems = recipeItems.Select(kvp => kvp.Key).ToList();
        for (int i = 0; i < Actor.State.GetArrayLength(MachineItemsProperty); i++)
        {
            var itemObj = Actor.State.GetArrayValue(MachineItemsProperty, i).Obj;
            var type = (ActorId)(int)itemObj.GetNumber("id");
            if (itemObj.GetNumber("count") >= recipeItems[type].totalNeeded)
            {
                inactiveItems.Remove(type);
            }
        }

        // All items picked, no iconAnchor needed!
        if (inactiveItems.Count == 0)
        {
            return;
        }

        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, inactiveItems.ToArray());
    }

    /// <summary>
    /// The icon is destroyed up front; each handled path below rebuilds it through
    /// CreateIconIfNeeded.
    /// </summary>
    void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);
        var itemType = ipp.pickedItem.ActorId;

        if (itemType == ActorId.Bribrabread)
        {
            OnBreadPicked(ipp.pickedItem);
            return;
        }

        var backPack = GameController.Story.BackPack;
        var itemJObj = Actor.State.GetArrayEnumerable(MachineItemsProperty).Select(i => i.Obj).FirstOrDefault(jObj => jObj.GetNumber("id") == (int)itemType);
        int currentCount = itemJObj != null ? (int)itemJObj.GetNumber("count") : 0;
        // Only the shortfall moves: with fourleafclover needing 13, 10 stored and 5 carried,
        // Take(3) removes three and the count becomes 13; a shortfall of zero takes nothing.
        var actorsToStore = backPack.GetActorsWithObjectId(ipp.pickedItem.ActorId).Take(recipeItems[itemType].totalNeeded - currentCount).ToArray();
        foreach (var actor in actorsToStore)
        {
            backPack.Remove(actor.Id, ipp.ssr);
        }

        Actor.State.FlagAsDirty();
        // The machine state joins the same request as the backpack removals.
        ipp.ssr.Add(Actor.State, false);
        if (itemJObj != null)
        {
            itemJObj.Add("count", currentCount + actorsToStore.Count());
        }
        else
        {
            Actor.State.AddArrayValue(MachineItemsProperty, new JSONObject
            {
                {"id", (int)itemType},
                {"count", actorsToStore.Count()}
            });
        }
        CheckRecipe(ipp.ssr);

        // Runs after the request saves. Invoke finds CreateIconIfNeeded by its name string, so
        // renaming that method breaks the delayed icon.
        ipp.ssr.AddCallback(completeResult =>
        {
            GetComponent<ElixirIngredientBoard>().UpdateBoard();
            GetComponent<ElixirMachine>().TriggerAddIngredient();
            Invoke("CreateIconIfNeeded", ElixirMachine.IngredientProcessTime);
        });
    }

    /// <summary>
    /// Ensures every full entry is on the LifeElixirRecipe checklist within ssr: bread by its
    /// checklistName, the rest by ActorId. The HasValue guard sets the brew start only once, so
    /// later calls never restart the timer.
    /// </summary>
    private void CheckRecipe(StateSaveRequest ssr)
    {
        var brewInfo = GameController.Story.ActorMan.FindActorByObjectId(ActorId.LifeElixirRecipe);
        int finishedItems = 0;
        var allJItems = Actor.State.GetArrayEnumerable(MachineItemsProperty).Select(jval => jval.Obj);
        foreach (var itemJObj in allJItems)
        {
            var type = (ActorId)(int)itemJObj.GetNumber("id");
            if (itemJObj.GetNumber("count") < recipeItems[type].totalNeeded) { continue; }

            finishedItems++;
            if (type == ActorId.Bribrabread)
            {
                ActorState.EnsureItemOnChecklist(brewInfo, recipeItems[ActorId.Bribrabread].checklistName, ssr);
            }
            else
            {
                ActorState.EnsureItemOnChecklist(brewInfo, type, ssr);
            }
        }

        //start brewing elixir immediately if all items are complete
        if (finishedItems == recipeItems.Count && !Actor.State.HasValue(StartedWorkingProperty))
        {
            Actor.State.SetString(StartedWorkingProperty, DateTime.Now.ToBinary().ToString());
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;

            // this is only needed outside the ssr, else this will be saved as false in the end of the action
            Actor.State.FlagAsDirty();
            StateSaveRequest.SaveState(Actor.State);
        }
    }

    /// <summary>
    /// A rejected bread stays in the backpack; the player speaks a oneliner and the icon is
    /// rebuilt.
    /// </summary>
    private void OnBreadPicked(Actor bread)
    {
        var breadItems = bread.State.GetObject("bribrabreaddata").GetArray("deco")
            .Select(deco => deco.Obj.GetString("id").ToLower());

        if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.RecipeSquirrelBread) ||
            !NeededBreadDecos.All(deco => breadItems.Contains(deco)))
        {
            PlayerOneliners.SpeakOneliner(IncorrectBreadOneliner, 1, true);
            CreateIconIfNeeded();
            return;
        }

        var ssr = new StateSaveRequest();
        GameController.Story.BackPack.Remove(bread.Id, ssr);
        // The machine's bread count is written only in OnBreadRemoved, after this removal has
        // saved.
        ssr.Execute(OnBreadRemoved);
    }

    private void OnBreadRemoved(StateSaveRequest result)
    {
        if (!result.SavedSuccesfull) { return; }

        var ssr = new StateSaveRequest(Actor.State, false);
        Actor.State.AddArrayValue(MachineItemsProperty, new JSONObject
        {
            { "id", (int)ActorId.Bribrabread },
            { "count", 1 }
        });
        var actorMan = GameController.Story.ActorMan;
        var brewInfo = actorMan.FindActorByObjectId(ActorId.LifeElixirRecipe);
        // CheckRecipe ticks the bread on the checklist, as its one needed bread is now in.
        CheckRecipe(ssr);

        var breadRecipe = actorMan.FindActorByObjectId(ActorId.RecipeSquirrelBread);
        // The bread recipe component is only refreshed when that actor exists and has an instance.
        if (breadRecipe != null && breadRecipe.ActorInstance != null)
        {
            breadRecipe.ActorInstance.GetComponent<SquirrelBreadRecipe>().CheckRecipe();
        }

        ssr.Add(brewInfo.State, false);
        ssr.Execute((r) => { GetComponent<ElixirIngredientBoard>().UpdateBoard(); });
        // Runs without waiting for the save; bread now counts 1 of 1, so it drops out of the
        // icon's list.
        CreateIconIfNeeded();
    }
}
