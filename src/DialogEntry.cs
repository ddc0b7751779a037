using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Networking;

/// <summary>
/// One node of a dialog. In a dialog text asset an entry is
/// {"id":1,"title":"","actor":"Kosmon","text":"&lt;loca key&gt;","shorttext":"&lt;loca key&gt;","audio":"&lt;clip name&gt;",
///  "links":[2,3],"condition":"{Kosmon.met}","commands":"{met.true}","hook":"&lt;dialog title&gt;","priority":0,"exit":false};
/// only "id" is required. Entry 0 is the START node. The title "Antwoorden" makes the linked entries
/// answers for the player, "NPCAntwoorden" picks one linked entry at random. "condition" is checked
/// and "commands" run by DialogConditionParser; the actor "Player" is the player.
/// </summary>
public class DialogEntry
{
	/// <summary>
	/// Who speaks an entry: the actor name of the dialog data.
	/// </summary>
	public class DialogActor
	{
		public static readonly string PlayerName = "Player";

		public DialogActor(string name)
		{
			Name = name ?? string.Empty;
		}

		public string Name { get; private set; }

		public bool IsPlayer
		{
			get { return string.Equals(Name.Trim(), PlayerName, System.StringComparison.OrdinalIgnoreCase); }
		}
	}

	private readonly List<int> linkedEntryIds;
	private readonly string textKey;
	private readonly string shortTextKey;
	private readonly string audio;
	private string text;
	private string shortText;

	/// <summary>
	/// Reads one entry of the dialog with the given title.
	/// </summary>
	public DialogEntry(JSONObject data, string dialogTitle)
	{
		DialogTitle = dialogTitle;
		Id = (int)data.GetNumber("id");
		Title = ReadString(data, "title");
		Actor = new DialogActor(ReadString(data, "actor"));
		textKey = ReadString(data, "text");
		shortTextKey = ReadString(data, "shorttext");
		audio = ReadString(data, "audio");
		ConditionString = ReadString(data, "condition");
		SetStates = ReadString(data, "commands");
		Hook = ReadString(data, "hook");
		AnswerWindowPriority = data.ContainsKey("priority") ? (int)data.GetNumber("priority") : 0;
		ExitOnAnswer = data.ContainsKey("exit") && data.GetBoolean("exit");
		linkedEntryIds = data.ContainsKey("links")
			? data.GetArray("links").Select(v => (int)v.Number).ToList()
			: new List<int>();
	}

	/// <summary>
	/// A copy with its own list of links, as the dialog manager shows it.
	/// </summary>
	public DialogEntry(DialogEntry other)
	{
		DialogTitle = other.DialogTitle;
		Id = other.Id;
		Title = other.Title;
		Actor = other.Actor;
		textKey = other.textKey;
		shortTextKey = other.shortTextKey;
		audio = other.audio;
		text = other.text;
		shortText = other.shortText;
		ConditionString = other.ConditionString;
		SetStates = other.SetStates;
		Hook = other.Hook;
		HookedFrom = other.HookedFrom;
		AnswerWindowPriority = other.AnswerWindowPriority;
		ExitOnAnswer = other.ExitOnAnswer;
		linkedEntryIds = new List<int>(other.linkedEntryIds);
	}

	public int Id { get; private set; }

	/// <summary>
	/// Title of the dialog this entry belongs to.
	/// </summary>
	public string DialogTitle { get; private set; }

	/// <summary>
	/// The node's own title: "START", "Antwoorden", "NPCAntwoorden" or free text.
	/// </summary>
	public string Title { get; private set; }

	public DialogActor Actor { get; private set; }

	public string Text
	{
		get { return text ?? DialogManager.GetLocalizedText(textKey); }
	}

	public bool HasShortText
	{
		get { return !string.IsNullOrEmpty(shortTextKey); }
	}

	/// <summary>
	/// The answer button text, when it differs from the spoken text.
	/// </summary>
	public string ShortText
	{
		get { return shortText ?? (HasShortText ? DialogManager.GetLocalizedText(shortTextKey) : string.Empty); }
	}

	/// <summary>
	/// Condition of the entry; the entry is left out when it is false.
	/// </summary>
	public string ConditionString { get; private set; }

	/// <summary>
	/// Commands run when the entry is reached.
	/// </summary>
	public string SetStates { get; private set; }

	/// <summary>
	/// Title of a dialog that continues from this entry (its entry 0).
	/// </summary>
	public string Hook { get; set; }

	/// <summary>
	/// The entry whose hook led into this dialog; null in the dialog that was started.
	/// </summary>
	public DialogEntry HookedFrom { get; set; }

	/// <summary>
	/// Answers with a higher priority are shown first when there are more than fit.
	/// </summary>
	public int AnswerWindowPriority { get; private set; }

	/// <summary>
	/// Choosing this answer ends the dialog.
	/// </summary>
	public bool ExitOnAnswer { get; private set; }

	public IEnumerable<int> LinkedEntryIds
	{
		get { return linkedEntryIds; }
	}

	public void RemoveLinkedEntries(int entryId)
	{
		linkedEntryIds.RemoveAll(id => id == entryId);
	}

	/// <summary>
	/// The clip name as the dialog's audio bundle holds it (trimmed, lower case). A player line whose
	/// clip name holds "Male" uses the "Female" clip when the player's avatar is female.
	/// </summary>
	public string GetCurrentAudioFilename()
	{
		string clip = audio;
		if (Actor.IsPlayer && clip.Contains("Male") && !IsPlayerMale())
		{
			clip = clip.Replace("Male", "Female");
		}
		return clip.Trim().ToLower();
	}

	/// <summary>
	/// Puts the player's name in place of %speurder% and %naam% in the texts.
	/// </summary>
	public void ReplacePlaceholderStrings()
	{
		string username = ProfileMan.HasProfile ? MonoSingleton<ProfileMan>.Instance.Profile.Username : string.Empty;
		text = ReplacePlaceholders(Text, username);
		shortText = ReplacePlaceholders(ShortText, username);
	}

	private static string ReplacePlaceholders(string value, string username)
	{
		return value.Replace("%speurder%", username).Replace("%naam%", username);
	}

	private static bool IsPlayerMale()
	{
		PlayerGenerator creator = MonoSingleton<GameController>.Instance.PlayerCreator;
		return creator == null || creator.IsMale;
	}

	private static string ReadString(JSONObject data, string key)
	{
		return data.ContainsKey(key) && data[key].Type == JSONValueType.String ? data.GetString(key) : string.Empty;
	}
}
