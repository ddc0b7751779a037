/*
 * Runs a branching dialog inside a panel. Open stores the parameters, stops the player, dims the
 * music and starts WaitForResources. WaitForResources shows a busy state while it loads audio
 * bundles for each dialog title and makes sure each named actor has an instance, then enters the
 * single root entry. SetDialogEntry walks the graph: "START" forwards to its link, "Antwoorden"
 * shows up to three answers, "NPCAntwoorden" picks a random reply, and other nodes follow hooks or
 * show a talk window. ReachedEndNode climbs back through HookedFrom before it signals the end and
 * closes the panel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Helpers;
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;
using UnityEngine;

public class UGUIDialogPanelController : UGUIBasePanelController
{
    /// <summary>
    /// Extra seconds after a clip ends, and the wait in seconds when an entry has no clip.
    /// </summary>
    private readonly float cycleAfterAudioDelay = 0f;
    private readonly float noAudioTimeout = 5f;
    private DialogEntry _currentEntry;
    private DialogPanelParams _parameters;

    public readonly Vector3 shakeScale = new Vector3(0.97f, 0.97f, 0.97f);
    public readonly float shakeTime = 0.4f;
	
	/// <summary>
	/// Keys are trimmed, lower-case clip names; GetAudio looks names up exactly as given, so
	/// callers must pass that form.
	/// </summary>
	public Dictionary<string, AudioClip> audioClips = new Dictionary<string, AudioClip>();

    public UGUIAnswerWindow answerWindow;
    public UGUITalkWindow npcTalkWindow;
    public UGUITalkWindow playerTalkWindow;

    public override bool BlurBackground
    {
        get { return true; }
    }

	public override  bool DestroyOnClose
	{
		get { return true; }
	}

    public override bool CanBeClosedWithEsc
    {
        get { return false; }
    }

    public override bool BlockBackgroundMouseClicks
    {
        get { return true; }
    }

    private IEnumerable<DialogEntry> EntriesFromSameOriginalDialog(DialogEntry node)
    {
        // Every dialog has its own entry with Id 0, so id lookups are narrowed to entries that
        // share the node's DialogTitle.
        return _parameters.Entries.Where(e => node.DialogTitle == e.DialogTitle);
    }

    public void Open(object param)
    {
        _parameters = param as DialogPanelParams;

        MonoSingleton<GameController>.Instance.PlayerController.Stop();
        MonoSingleton<GameController>.Instance.MusicMan.DimVolume(true);

        npcTalkWindow.additionalPictures = _parameters.AdditionalDialogPictures;

        // Placeholders are replaced once, before any entry is shown.
        foreach(DialogEntry entry in _parameters.Entries)
        {
            entry.ReplacePlaceholderStrings();
        }

        StartCoroutine(WaitForResources());
    }
	
	IEnumerator LoadDialogAudio(string dialogId, DialogPanelParams dialogParams)
	{
        string url = GameController.Story.DialogMan.GetAudioUrl(dialogId);
		// Waits for the download before fetching the bundle; if the bundle is missing, this dialog
		// simply has no clips.
		yield return StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(url));
		AssetBundle dialogBundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(url);

		if (dialogBundle == null)
             yield break;

		AssetBundleRequest request = dialogBundle.LoadAllAssetsAsync<AudioClip>();
		yield return request;
		foreach (var clip in request.allAssets)
		{
			var audioClip = clip as AudioClip;
			// Add throws on a duplicate key, so clip names must be unique after trimming and
			// lower-casing across all loaded dialogs.
			audioClips.Add(audioClip.name.Trim().ToLower(), audioClip);
		}
		MonoSingleton<AssetBundleManager>.Instance.Unload(url, false);
	}

	public AudioClip GetAudio(string clipName)
	{
		if (!audioClips.ContainsKey(clipName))
			return null;
		return audioClips[clipName];
	}

    IEnumerator WaitForResources()
    {
        MonoSingleton<UIController>.Instance.SetBusy(true);

        var dialogs = new List<string>();
        var actorNames = new List<string>();

        foreach (var e in _parameters.Entries)
        {
            // Titles and actor names are deduplicated so that each bundle and each actor is
            // handled once.
            if (!dialogs.Contains(e.DialogTitle))
                dialogs.Add(e.DialogTitle);
            if (!actorNames.Contains(e.Actor.Name))
                actorNames.Add(e.Actor.Name);
        }

        // Wait for all audioclips to be loaded
		foreach (var dia in dialogs)
		{
			// Bundles load one after another; each one finishes before the next starts.
			yield return MonoSingleton<GameController>.Instance.StartCoroutine(LoadDialogAudio(dia, _parameters));
		}

        SetPlayerPortrait();

        // Wait for actors worldInstances to exist
        foreach (var actorName in actorNames)
        {
            Actor[] actors = GameController.Story.ActorMan.FindActorsByName(actorName.Trim());
            if (actors.Length == 0)
                continue;
            // If any actor with this name already has an instance, nothing is done. Otherwise the
            // first match gets a backstage instance, and the loop waits frame by frame until it
            // exists.
            Actor actor = actors.FirstOrDefault(a => a.ActorInstance != null);
            if (actor != null)
                continue;

            actor = actors[0];
            actor.CreateBackstageInstance(null);
            while (!actor.HasActorInstance)
            {
                yield return null;
            }
        }

        MonoSingleton<UIController>.Instance.SetBusy(false);
        // Single needs exactly one entry with Id 0 and no HookedFrom; zero or several such entries
        // throw.
        SetDialogEntry(_parameters.Entries.Single(e => e.Id == 0 && e.HookedFrom == null));
    }

    private void SetPlayerPortrait()
    {
        StartCoroutine(DoSetPlayerPortrait());
    }

    private IEnumerator DoSetPlayerPortrait()
    {
        MonoSingleton<GameController>.Instance.ProfilePicture.LoadIntoImage(playerTalkWindow.portrait);
        while (!MonoSingleton<GameController>.Instance.ProfilePicture.IsLoaded)
        {
            yield return null;
        }
        // SetNativeSize runs only after the picture reports loaded, so the image takes the loaded
        // texture's size.
        playerTalkWindow.portrait.SetNativeSize();
    }
 
    private void SetDialogEntry(DialogEntry node)
    {
        _currentEntry = node;

        // States are set as soon as a node is entered, routing nodes included.
        if (!string.IsNullOrEmpty(node.SetStates))
            DialogConditionParser.SetStates(node.SetStates);

        int c = node.LinkedEntryIds.Count();

        switch (node.Title.Trim())
        {
            case "START":
                if (c != 1)
                {
                    Debug.LogWarningFormat("not exactly one node at start of dialog '{0}'!", node.DialogTitle);
                }
                // With more than one link this only warns and follows the first; with no link,
                // First throws.
                SetDialogEntry(EntriesFromSameOriginalDialog(node).First(e => node.LinkedEntryIds.First() == e.Id));
                break;

            case "Antwoorden":
                if (c == 0) // no option(s) to continue
                {
                    ReachedEndNode(node);
                }
                else if (c == 1) // just one option, skip "Antwoord" window
                {
                    SetDialogEntry(EntriesFromSameOriginalDialog(node).Single(e => node.LinkedEntryIds.First() == e.Id));
                }
                else
                {
                    // Answers are sorted by priority, highest first, with random tie-breaks, and
                    // at most three are kept. For priorities 2, 1, 1, 1, the 2 is shown with two
                    // of the 1s chosen at random.
                    var linkedNodes = EntriesFromSameOriginalDialog(node).
                        Where(e => node.LinkedEntryIds.Contains(e.Id)).
                        Select(e => new { node = e, extraSort = UnityEngine.Random.value }).
                        OrderByDescending(x => x.node.AnswerWindowPriority).
                        ThenBy(x => x.extraSort).
                        Select(x => x.node).
                        Take(3);
                    ShowAnswerWindow(linkedNodes);
                }
                break;

            case "NPCAntwoorden":
                if (c == 0)
                {
                    ReachedEndNode(node);
                }
                else
                {
                    System.Collections.Generic.IEnumerable<DialogEntry> linkedNodes = EntriesFromSameOriginalDialog(node).
                        Where(e => node.LinkedEntryIds.Contains(e.Id));

                    // If the randomly picked reply has a Hook, the hooked dialog's Id 0 entry is
                    // entered instead of the reply.
                    _currentEntry = linkedNodes.OrderBy(e => UnityEngine.Random.value).First();

                    if (!string.IsNullOrEmpty(_currentEntry.Hook))
                    {
						SetDialogEntry(_parameters.Entries.Single(e => e.DialogTitle == _currentEntry.Hook && e.Id == 0));
                    }
                    else
                    {
                        SetDialogEntry(_currentEntry);
                    }
                }
                break;

            default:
                // ExitOnAnswer wins over Hook, and Hook wins over showing a talk window.
                if (node.ExitOnAnswer)
                {
                    ReachedEndNode(node);
                }
                else if (!string.IsNullOrEmpty(node.Hook))
                {
                    SetDialogEntry(_parameters.Entries.Single(e => e.DialogTitle == node.Hook && e.Id == 0));
                }
                else
                {
                    ShowTalkWindow(node);
                }
                break;
        }
    }

    private void ShowTalkWindow(DialogEntry entry)
    {
        answerWindow.gameObject.SetActive(false);

        if (entry.Actor.IsPlayer)
        {
            npcTalkWindow.gameObject.SetActive(false);
            playerTalkWindow.SetTalkEntry(entry);
        }
        else
        {
            playerTalkWindow.gameObject.SetActive(false);
            npcTalkWindow.SetTalkEntry(entry);
        }

        // Started by name so that NextDialogEntry can stop it by name.
        StartCoroutine("WaitForTalkAudio");
    }

    private IEnumerator WaitForTalkAudio()
    {
        var clip = GetAudio(_currentEntry.GetCurrentAudioFilename());
        // Waits for the clip's length plus cycleAfterAudioDelay, or for noAudioTimeout (5 s) when
        // no clip matches.
        yield return new WaitForSeconds(clip != null ? clip.length + cycleAfterAudioDelay : noAudioTimeout);

        NextDialogEntry();
    }

    public void OnTalkWindowClicked()
    {
        NextDialogEntry();
    }

    private void NextDialogEntry()
    {
        // Stopping the timer first keeps a click from letting the timer advance the entry a second
        // time.
        StopCoroutine("WaitForTalkAudio");
        StopAudio();

        if (_currentEntry.LinkedEntryIds.Any())
        {
            // A talk node follows only its first link.
            SetDialogEntry(EntriesFromSameOriginalDialog(_currentEntry).Single(e => e.Id == _currentEntry.LinkedEntryIds.First()));
        }
        else
        {
            ReachedEndNode(_currentEntry);
        }
    }

    private void ShowAnswerWindow(IEnumerable<DialogEntry> answers)
    {
        npcTalkWindow.gameObject.SetActive(false);
        playerTalkWindow.gameObject.SetActive(false);

        answerWindow.SetAnswerEntry(answers);
    }

    DialogEntry GetFirstEntry(string diagName)
    {
        DialogEntry startOfHook = _parameters.Entries.Single(e => e.DialogTitle == diagName && e.Id == 0);
        // The hook's Id 0 entry must have exactly one link, and that link's target is the first
        // real line.
        return EntriesFromSameOriginalDialog(startOfHook).Single(e => e.Id == startOfHook.LinkedEntryIds.Single());
    }

    public string GetHookText(string diagName)
    {
        DialogEntry firstEntry = GetFirstEntry(diagName);
        return firstEntry.HasShortText ? firstEntry.ShortText : firstEntry.Text;
    }

    public AudioClip GetHookAudio(string diagName)
    {
        DialogEntry firstEntry = GetFirstEntry(diagName);
        return GetAudio(firstEntry.GetCurrentAudioFilename());
    }

    public void OnAnswerClicked(int nextEntryId)
    {
        StopAudio();
        SetDialogEntry(EntriesFromSameOriginalDialog(_currentEntry).Single(e => e.Id == nextEntryId));
    }

    private void ReachedEndNode(DialogEntry endNode)
    {
        // When a hooked dialog ends, play resumes at the first link of the node that hooked into
        // it. If that node has no links, the climb continues upward, and only the outermost dialog
        // signals its end.
        if (endNode.HookedFrom != null)
        {
            if (endNode.HookedFrom.LinkedEntryIds.Any())
            {
                SetDialogEntry(EntriesFromSameOriginalDialog(endNode.HookedFrom).Single(e => e.Id == endNode.HookedFrom.LinkedEntryIds.First()));
            }
            else
            {
                ReachedEndNode(endNode.HookedFrom);
            }
        }
        else
        {
            GameController.Story.DialogMan.SignalCurrentDialogEnded(endNode.Id);
            MonoSingleton<GameController>.Instance.MusicMan.DimVolume(false);
            OnExitClicked();
        }
    }

    /// <summary>
    /// Ends at once with the current entry's id, skipping any return through HookedFrom.
    /// </summary>
    public void ForceEndDialog()
    {
        GameController.Story.DialogMan.SignalCurrentDialogEnded(_currentEntry.Id);
        MonoSingleton<GameController>.Instance.MusicMan.DimVolume(false);
        OnExitClicked();
    }
}
