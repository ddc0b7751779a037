using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// One dialog of the story's dialog text assets: {"title":"&lt;dialog title&gt;","entries":[&lt;DialogEntry&gt;, ...]}.
/// Its state is the dialog state that has the same name.
/// </summary>
public class Dialog
{
	private readonly DialogManager manager;

	public Dialog(JSONObject data, DialogManager manager)
	{
		this.manager = manager;
		Title = data.GetString("title");
		DialogEntries = new Dictionary<int, DialogEntry>();

		if (!data.ContainsKey("entries"))
			return;

		foreach (JSONValue value in data.GetArray("entries"))
		{
			DialogEntry entry = new DialogEntry(value.Obj, Title);
			if (DialogEntries.ContainsKey(entry.Id))
			{
				UnityEngine.Debug.LogError(string.Format("Dialog {0} has more than one entry {1}", Title, entry.Id));
				continue;
			}
			DialogEntries.Add(entry.Id, entry);
		}
	}

	public string Title { get; private set; }

	/// <summary>
	/// The entries by id.
	/// </summary>
	public Dictionary<int, DialogEntry> DialogEntries { get; private set; }

	/// <summary>
	/// The stored state of this dialog; null when the story has none for it.
	/// </summary>
	public DialogState State
	{
		get { return manager.GetDialogState(Title); }
	}
}
