/*
 * Typed accessors over the behaviour's JSON state for SellingStoryBehaviour, one key per property.
 * An int array lists the dialog node numbers that count as accepted. SetDefaults writes every key,
 * giving one item to give and no item to buy.
 */
using Lornevel;
using Lornevel.Story;

public class SellingStoryBehaviourParameters : BehaviourParameters
{
	static readonly string HighlightOnStartProp = "highlightonstart";
	static readonly string DisableHighlightOnDiaProp = "removehighlightondia";
	static readonly string OnClickDiaProp = "dialogonclick";
	static readonly string AcceptedDialogNodesProp = "accepteddialognodes";
	static readonly string AmountOfItemsToGiveProp = "amountofitemstogive";
	static readonly string ActorIdToPurchaseProp = "actoridtopurchase";

	public override string BehaviourTypeName
	{
		get { return typeof(SellingStoryBehaviour).ToString(); }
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

	public string OnClickDialog
	{
		get { return State.GetString(OnClickDiaProp); }
		set { State.SetString(OnClickDiaProp, value); }
	}

	/// <summary>
	/// Skips nodes already listed, so the array holds no duplicates.
	/// </summary>
	public void AddAcceptedDialogNode(int node)
	{
		if (!State.HasArrayValue(AcceptedDialogNodesProp, node))
		{
			State.AddArrayValue(AcceptedDialogNodesProp, node);
		}
	}
	public int[] GetAcceptedDialogNodes()
	{
		return State.GetIntArray(AcceptedDialogNodesProp);
	}
	/// <summary>
	/// True once any node has been added; an empty array gives false.
	/// </summary>
	public bool HasAcceptedDialogNodes
	{
		get { return State.GetArrayLength(AcceptedDialogNodesProp) > 0; }
	}

	public int AmountOfItemsToGive
	{
		// Stored as a number and truncated to int on read.
		get { return (int)State.GetNumber(AmountOfItemsToGiveProp); }
		set { State.SetNumber(AmountOfItemsToGiveProp, value); }
	}
	public ActorId ActorIdToPurchase
	{
		get { return (ActorId)(int)State.GetNumber(ActorIdToPurchaseProp); }
		set { State.SetNumber(ActorIdToPurchaseProp, (int)value); }
	}

	public override void SetDefaults()
	{
		HighlightOnStart = false;
		DisableHighlightOnDialog = false;
		OnClickDialog = string.Empty;

		State.SetArray(AcceptedDialogNodesProp, new JSONArray());
		
		AmountOfItemsToGive = 1;
		ActorIdToPurchase = ActorId.None;
	}
}
