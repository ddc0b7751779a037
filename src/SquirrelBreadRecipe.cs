/*
 * Keeps this recipe actor's checklist in step with progress, rechecking on Start and on every
 * backpack change. Once the elixir machine holds enough of the entry with id 516 to meet the
 * bribrabread recipe, all four ingredients are ensured on the list and discarding by hand is
 * enabled. Otherwise cheese and lettuce are ensured, and raisins and almonds are added or removed
 * according to whether the backpack holds them. All changes go into one StateSaveRequest that is
 * executed at the end.
 */
using System.Linq;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SquirrelBreadRecipe : MonoBehaviour
{
  private bool AddedToMachine
  {
    get
    {
      Actor machineActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ElixirMachine);
      var elmElement = machineActor.State.GetArrayEnumerable(SBB_ElixirMachine.MachineItemsProperty).
        FirstOrDefault(jval => jval.Obj.GetNumber("id") == 516);

      // False when the machine has no entry with id 516. Otherwise the entry's count is compared
      // with the recipe's totalNeeded.
      return elmElement != null && elmElement.Obj.GetNumber("count") >= SBB_ElixirMachine.recipeItems[ActorId.Bribrabread].totalNeeded;
    }
  }

  void OnEnable()
  {
    Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
  }

  void OnDisable()
  {
    Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
  }

  void Start()
  {
    CheckRecipe();
  }

  void OnBackPackChanged()
  {
    CheckRecipe();
  }

  public void CheckRecipe()
  {
    Actor me = GetComponent<ActorInfo>().Actor;

    if(AddedToMachine)
    {
      StateSaveRequest bpssr = new StateSaveRequest();

      ActorState.EnsureItemOnChecklist(me, "cheese", bpssr);
      ActorState.EnsureItemOnChecklist(me, "lettuce", bpssr);
      ActorState.EnsureItemOnChecklist(me, ActorId.Raisin, bpssr);
      ActorState.EnsureItemOnChecklist(me, ActorId.Almonds, bpssr);

      me.State.DiscardByHandEnabled = true;
      // Only this branch adds the actor's own state to the save request, because only here does
      // DiscardByHandEnabled change.
      bpssr.Add(me.State);
      bpssr.Execute();
    }
    else
    {
      StateSaveRequest bpssr = new StateSaveRequest();

      BackPack backpack = GameController.Story.BackPack;

      ActorState.EnsureItemOnChecklist(me, "cheese", bpssr);
      ActorState.EnsureItemOnChecklist(me, "lettuce", bpssr);
      
      if (backpack.ContainsActorByObjectId(ActorId.Raisin))
        ActorState.EnsureItemOnChecklist(me, ActorId.Raisin, bpssr);
      else
        ActorState.RemoveItemFromChecklist(me, ActorId.Raisin, bpssr);

      if (backpack.ContainsActorByObjectId(ActorId.Almonds))
        ActorState.EnsureItemOnChecklist(me, ActorId.Almonds, bpssr);
      else
        ActorState.RemoveItemFromChecklist(me, ActorId.Almonds, bpssr);

      bpssr.Execute();
    }
  }
}
