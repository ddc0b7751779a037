/*
 * Typed accessors over the behaviour's JSON state for DefaultStoryBehaviour, where each property
 * reads or writes one key. Two lazily created DefaultStoryActions wrap the dialog and item-picked
 * action objects kept in the same state. SetDefaults writes every key, including the empty
 * use-icon array and the empty action objects that the action wrappers fill.
 */
using Lornevel;
using Lornevel.Story;

public class DefaultStoryBehaviourParameters : BehaviourParameters
{
	static readonly string HighlightOnStartProp = "highlightonstart";
	static readonly string OnClickDiaProp = "dialogonclick";
	static readonly string OnItemDiaProp = "dialogonitem";
	static readonly string DisableHighlightOnDiaProp = "removehighlightondia";
	static readonly string EvaluationMethodOnDialogProp = "evaluationOnDialog";
	static readonly string ForceLoaderOnItemProp = "forceloaderonitem";
	static readonly string UseIconItemsProp = "useiconitems";
	static readonly string ActionsOnDialogProp = "dialogactions";
	DefaultStoryActions actionsOnDialog;
	static readonly string ActionsOnItemPickedProp = "itempickedactions";
	DefaultStoryActions actionsOnItem;
	static readonly string TeleportOnEndProp = "teleportonend";

	public override string BehaviourTypeName
	{
		get { return typeof(DefaultStoryBehaviour).ToString(); }
	}

	public bool HighlightOnStart
	{
		get { return State.GetBool(HighlightOnStartProp); }
		set { State.SetBool(HighlightOnStartProp, value); }
	}
	
	public bool DisableHighlightOnDialog
	{
		get { return State.GetBool(DisableHighlightOnDiaProp); }
		set { State.SetBool(DisableHighlightOnDiaProp, value); }
	}

	public ActorEvaluationMethod EvaluationMethodOnDialog
	{
		// Stored as a number and cast back to the enum.
		get { return (ActorEvaluationMethod)(int)State.GetNumber(EvaluationMethodOnDialogProp); }
		set { State.SetNumber(EvaluationMethodOnDialogProp, (int)value); }
	}

	public bool ForceLoaderOnItem
	{
		get { return State.GetBool(ForceLoaderOnItemProp); }
		set { State.SetBool(ForceLoaderOnItemProp, value); }
	}

	public string OnClickDialog
	{
		get { return State.GetString(OnClickDiaProp); }
		set { State.SetString(OnClickDiaProp, value); }
	}

	public string OnItemDialog
	{
		get { return State.GetString(OnItemDiaProp); }
		set { State.SetString(OnItemDiaProp, value); }
	}
	
	/// <summary>
	/// Write-only; replaces the whole list with one item. DefaultStoryBehaviour sets it to
	/// ActorId.None after an item is used.
	/// </summary>
	public ActorId UseIconItem
	{
		set { State.SetArray(UseIconItemsProp, new JSONArray(){(int)value}); }
	}

	/// <summary>
	/// Skips ids already in the list, so the array holds no duplicates.
	/// </summary>
	public void AddUseIconItem(ActorId item)
	{
		if (!State.HasArrayValue(UseIconItemsProp, (int)item))
		{
			State.AddArrayValue(UseIconItemsProp, (int)item);
		}
	}

	public int[] GetUseIconItems()
	{
		return State.GetIntArray(UseIconItemsProp);
	}

	/// <summary>
	/// A one-element array holding 0 counts as empty: [] and [0] give false, while [5] and [0, 5]
	/// give true.
	/// </summary>
	public bool HasUseIconItems
	{
		get
		{
			int cnt = State.GetArrayLength(UseIconItemsProp);
			return !(cnt == 0 || (cnt == 1 && (int)State.GetArrayValue(UseIconItemsProp, 0).Number == 0));
		}
	}

	public bool TeleportOnForceLoader
	{
		get { return State.GetBool(TeleportOnEndProp); }
		set { State.SetBool(TeleportOnEndProp, value); }
	}

	/// <summary>
	/// Created once and cached; the wrapper re-reads its object from State on each access, so it
	/// sees later state changes.
	/// </summary>
	public DefaultStoryActions ActionsOnDialog
	{
		get
		{
			if (actionsOnDialog == null)
			{
				actionsOnDialog = new DefaultStoryActions(State, ActionsOnDialogProp);
			}
			return actionsOnDialog;
		}
	}

	public DefaultStoryActions ActionsOnItem
	{
		get
		{
			if (actionsOnItem == null)
			{
				actionsOnItem = new DefaultStoryActions(State, ActionsOnItemPickedProp);
			}
			return actionsOnItem;
		}
	}

	/// <summary>
	/// ForceLoaderOnItem is the only flag that defaults to true.
	/// </summary>
	public override void SetDefaults()
	{
		HighlightOnStart = false;
		DisableHighlightOnDialog = false;
		EvaluationMethodOnDialog = ActorEvaluationMethod.None;
		ForceLoaderOnItem = true;
		OnClickDialog = string.Empty;
		OnItemDialog = string.Empty;
		TeleportOnForceLoader = false;

		State.SetArray(UseIconItemsProp, new JSONArray());
		State.SetObject(ActionsOnDialogProp, new JSONObject());
		State.SetObject(ActionsOnItemPickedProp, new JSONObject());
	}
}
