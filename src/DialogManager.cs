using System.Collections.Generic;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Holds the story's dialogs (from its dialog text assets, each a JSON array of dialogs, see Dialog
/// and DialogEntry) and their stored states, starts a dialog and reports its end with
/// Messages.DialogEnded. How a dialog is shown is up to the derived manager.
/// </summary>
public abstract class DialogManager
{
	private readonly Dictionary<string, Dialog> dialogs = new Dictionary<string, Dialog>();
	private readonly Dictionary<string, DialogState> dialogStates = new Dictionary<string, DialogState>();

	/// <summary>
	/// The dialog that was started last.
	/// </summary>
	public Dialog CurrentDialog { get; private set; }

	/// <summary>
	/// The text for a localization key; the key itself when there is no text for it.
	/// </summary>
	public static string GetLocalizedText(string key)
	{
		if (string.IsNullOrEmpty(key))
			return string.Empty;

		return TextLocalization.Contains(key) ? TextLocalization.Get(key) : key;
	}

	/// <summary>
	/// Reads the dialogs of the text assets; missing assets are skipped, and of two dialogs with one
	/// title the first is kept.
	/// </summary>
	public void LoadDialogData(List<TextAsset> dialogAssets)
	{
		foreach (TextAsset asset in dialogAssets)
		{
			if (asset == null || string.IsNullOrEmpty(asset.text))
				continue;

			JSONArray data = JSONArray.Parse(asset.text);
			if (data == null)
			{
				Debug.LogError(string.Format("Dialog data {0} is not a JSON array of dialogs", asset.name));
				continue;
			}

			foreach (JSONValue value in data)
			{
				Dialog dialog = new Dialog(value.Obj, this);
				if (dialogs.ContainsKey(dialog.Title))
				{
					Debug.LogError(string.Format("Dialog {0} is defined more than once", dialog.Title));
					continue;
				}
				dialogs.Add(dialog.Title, dialog);
			}
		}
	}

	public bool HasDialog(string title)
	{
		return !string.IsNullOrEmpty(title) && dialogs.ContainsKey(title);
	}

	/// <summary>
	/// Null for an unknown title.
	/// </summary>
	public Dialog GetDialog(string title)
	{
		return HasDialog(title) ? dialogs[title] : null;
	}

	public void SetDialogState(DialogState state)
	{
		if (dialogStates.ContainsKey(state.Name))
		{
			Debug.LogError(string.Format("A duplicate dialog state was found: {0}", state.Name));
			return;
		}
		dialogStates.Add(state.Name, state);
	}

	/// <summary>
	/// Null when the story has no state for the dialog.
	/// </summary>
	public DialogState GetDialogState(string title)
	{
		return !string.IsNullOrEmpty(title) && dialogStates.ContainsKey(title) ? dialogStates[title] : null;
	}

	public bool IsDialogFinished(string title)
	{
		DialogState state = GetDialogState(title);
		return state != null && state.IsFinished;
	}

	/// <summary>
	/// The dialog's audio bundle for the current language, e.g. "en/audiobundles/dialog_introkosmon.assetbundle".
	/// </summary>
	public string GetAudioUrl(string title)
	{
		return string.Format("{0}/audiobundles/dialog_{1}.assetbundle", TextLocalization.CurrentLanguage, title.ToLower());
	}

	public void StartDialog(string title)
	{
		StartDialog(title, null);
	}

	public void StartDialog(string title, Dictionary<string, Texture2D> additionalDialogPictures)
	{
		if (!HasDialog(title))
		{
			Debug.LogError(string.Format("Cannot start dialog '{0}': it does not exist", title));
			return;
		}

		// A dialog whose panel does not open is not current: the dialog that is open stays current.
		Dialog openDialog = CurrentDialog;
		CurrentDialog = dialogs[title];
		if (!DoStartCurrentDialog(additionalDialogPictures))
		{
			CurrentDialog = openDialog;
		}
	}

	/// <summary>
	/// Shows CurrentDialog; false when its panel does not open.
	/// </summary>
	protected abstract bool DoStartCurrentDialog(Dictionary<string, Texture2D> additionalDialogPictures);

	/// <summary>
	/// Marks the current dialog finished and broadcasts Messages.DialogEnded with the node it ended
	/// on; what the listeners add to the save request is saved together with the dialog state.
	/// </summary>
	public void SignalCurrentDialogEnded(int node)
	{
		if (CurrentDialog == null)
		{
			Debug.LogWarning("A dialog ended while no dialog was started");
			return;
		}

		StateSaveRequest ssr = new StateSaveRequest();
		DialogState state = CurrentDialog.State;
		if (state != null)
		{
			state.SetBool("isfinished", true);
			ssr.Add(state, false);
		}
		else
		{
			Debug.LogWarning(string.Format("Dialog {0} has no state, its end is not stored", CurrentDialog.Title));
		}

		Messenger.Broadcast<DialogMessageArgs>(Messages.DialogEnded, new DialogMessageArgs { dialog = CurrentDialog.Title, node = node, ssr = ssr });
		ssr.Execute();
	}
}
