using UnityEngine;

public abstract class Widget : MonoBehaviour
{
	/** Does displaying this widget require a dark background? **/
	public virtual bool DarkBackground
	{
		get
		{
			return true;
		}
	}

	/** Can this widget block the exit of a displaypanel? **/
	public virtual bool IsBlockingDisplayPanelExit
	{
		get
		{
			return false;
		}
	}

	protected IDisplayItemController DisplayPanel
	{
		get;
		// Only SetDisplayPanel assigns this, so it stays null until a panel is set.
		private set;
	}

	public void SetDisplayPanel(IDisplayItemController panel)
	{
		DisplayPanel = panel;
	}

	public abstract void SetDisplayObject(WidgetDisplay display);

	/// <summary>
	/// Empty by default, so subclasses override it only when they react to positioning.
	/// </summary>
	public virtual void OnDisplayItemPositioned(WidgetDisplay display) {}
}
