/*
 * Drives a clickable meercat that loops idle animations and, when clicked, either speaks a
 * sequence of speech balloons or tells a voiced multi-line joke, after which every meercat under
 * the same parent laughs. Playlists, indices and the talking flag are static, so all meercat
 * instances share one joke order and one conversation lock. Start must run first because it sets
 * up the animator and pitch. Joke depends on InitJokesIfNecessary to create the audio source and
 * playlists before it reads them. While talking or joking, the idle loop is stopped and then
 * restarted at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel.Story;
using UnityEngine.EventSystems;

public class SBD_Meercat_Act2 : MonoBehaviour, IPointerClickHandler {
	/// <summary>
	/// Maps joke id to its number of lines. Line i of joke id uses the key
	/// oneliner_Meercat_Joke{id}_{i}, so id 9 with value 4 reads Joke9_0 to Joke9_3, and the last
	/// line is the punchline.
	/// </summary>
	private static readonly Dictionary<int, int> Jokes = new Dictionary<int, int>
	{
		{0, 2},
		{1, 2},
		{2, 2},
		{3, 2},
		{4, 2},
		{5, 2},
		{6, 2},
		{7, 2},
		{8, 2},
		{9, 4},
		{10, 2},
		{11, 2},
		{12, 2},
		{13, 2},
		{14, 2},
		{15, 2},
		{16, 2},
		{17, 2},
		{18, 2},
		{19, 2},
		{20, 2},
		{21, 2},
		{22, 2},
		{23, 2},
		{24, 2},
		{25, 2},
		{26, 2},
		{27, 4},
		{28, 3},
		{29, 3},
		{30, 3},
		{31, 3},
		{32, 4},
		{33, 3},
		{34, 3},
		{35, 3},
		{36, 2},
		{37, 3},
		{38, 2},
		{39, 2},
		{40, 4},
		{41, 3},
		{42, 2},
		{43, 4},
		{44, 2},
		{45, 2},
		{46, 2},
		{47, 2},
		{48, 2},
		{49, 2},
		{50, 3},
		{51, 3},
		{52, 2},
		{53, 3},
		{54, 2},
		{55, 3},
		{56, 2},
		{57, 2},
		{58, 3},
		{59, 2},
		{60, 2},
		{61, 1},
		{62, 3},
		{63, 2},
		{64, 2},
	};

	/// <summary>
	/// Maps non-joke oneliner id to its line count, giving keys such as
	/// oneliner_Meercat_NotFunny4_0 to NotFunny4_3. Ids start at 1, unlike Jokes.
	/// </summary>
	private static readonly Dictionary<int, int> NoJokes = new Dictionary<int, int>
	{
		{1, 3},
		{2, 3},
		{3, 3},
		{4, 4},
		{5, 4},
		{6, 3},
		{7, 3},
		{8, 3},
		{9, 3},
		{10, 4},
		{11, 2},
		{12, 2},
		{13, 2},
		{14, 2},
		{15, 3},
		{16, 3},
		{17, 1},
		{18, 1},
	};

	/// <summary>
	/// GetNextAnimName picks one of the four idle arrays below, depending on jokeMode and a roll
	/// against AnimationVariationChance.
	/// </summary>
	private static readonly string[] IdleJokingAnims = new string[]
	{
		"Idle1",
	};

	private static readonly string[] IdleJokingVariationAnims = new string[]
	{
		"Idle2",
	};

	private static readonly string[] IdleNoJokingAnims = new string[]
	{
		"Idle1",
	};

	private static readonly string[] IdleNoJokingVariationAnims = new string[]
	{
		"Idle2",
		"Snuffelen",
		"Snuffelen2",
	};

	private static readonly string[] MeercatTalkAnims = new string[]
	{
		"Talk1",
	};

	private static readonly string[] MeercatLaughAnims = new string[]
	{
		"Laughing1",
		"Laughing2",
	};

	private static readonly string OnelinerAnchor = "OnelinerAnchor";
	private static readonly string JokePrefix = "Joke";
	private static readonly string NoJokePrefix = "NotFunny";
	/// <summary>
	/// Laugh sound keys run from oneliner_Meercat_Laugh0 to Laugh4.
	/// </summary>
	private static readonly int NbLaughVariations = 5;

	private static readonly float AnimationVariationChance = 0.3333f;
	private static readonly float MaxPitchVariation = 0.09f;
	/// <summary>
	/// Seconds of the punchline clip that overlap the laugh, and also the wait after the laugh
	/// before the next click is allowed.
	/// </summary>
	private static readonly float EstimatedPunchlineLaughTime = 1.4f;

	/// <summary>
	/// Shared by every meercat, so while one is talking, clicks on all of them are ignored.
	/// </summary>
	private static bool meercatTalking = false;
	private static int laughIndex = 0;
	private static int meercatTalkIndex = 0;
	private static List<int> jokePlaylist = null;
	private static List<int> noJokePlaylist = null;

	private static List<int> laughPlaylist = null;

	public bool jokeMode = false;
	public GameObject target;
	private float pitchVariation;
	private Animator animator = null;
	private AudioSource jokeAudioSource = null;

	void Start() {
		// Gives each meercat a fixed voice pitch in the range 0.955 to 1.045, centred on 1.
		pitchVariation = (1.0f - MaxPitchVariation / 2.0f) + Random.value * MaxPitchVariation;
		animator = gameObject.GetComponent<Animator>();
		animator.SetTrigger(GetNextAnimName());
		StartCoroutine("LoopAnims");
	}

	IEnumerator LoopAnims() {
		// Retriggers a fresh idle animation each time the current one is 95% done, so the idles
		// chain without stalling on the last frame.
		while (this.enabled) {
			// Wait until we're close to the end of the animation
			while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.95f) {
				yield return null;
			}
			animator.SetTrigger(GetNextAnimName());
			// Yields one frame so the animator can act on the trigger before normalizedTime is
			// checked again.
			yield return null;
		}
	}

	/// <summary>
	/// Called on every sibling when a joke ends. The laugh interrupts the idle loop, and the loop
	/// is then restarted.
	/// </summary>
	private void Laugh() {
		StopCoroutine("LoopAnims");
		StartCoroutine(DoLaugh());
	}

	IEnumerator DoLaugh() {
		yield return null;
		string laughAnim = SBD_Meercat_Act2.MeercatLaughAnims[UnityEngine.Random.Range(0, SBD_Meercat_Act2.MeercatLaughAnims.Length)];
		animator.SetTrigger(laughAnim);
		StartCoroutine("LoopAnims");
	}

	private void OnClick() {
		// A balloon already showing on this meercat also blocks the click, so lines do not
		// overlap.
		if (meercatTalking || UIController.HasBalloon(gameObject)) {
			return;
		}
		StopCoroutine("LoopAnims");
		if (jokeMode) {
			StartCoroutine(Joke());
		}
		else {
			StartCoroutine(Talk());
		}
	}

	IEnumerator Talk() {
		yield return null;
		meercatTalking = true;

		// The shuffled playlist is built lazily on first use and is then shared by all instances.
		if (noJokePlaylist == null || noJokePlaylist.Count() == 0) {
			noJokePlaylist = NoJokes.Keys.OrderBy(i => Random.value).ToList();
		}

		string talkAnim = MeercatTalkAnims[UnityEngine.Random.Range(0, MeercatTalkAnims.Length)];
		animator.SetTrigger(talkAnim);

		// The modulo keeps the index in range, because meercatTalkIndex is also advanced by Joke,
		// which counts up to the larger Jokes total.
		int onelinerId = noJokePlaylist[meercatTalkIndex % noJokePlaylist.Count];
		for (int i = 0; i < NoJokes[onelinerId]; ++i) {
			BalloonParams parameters = new BalloonParams(gameObject, string.Format("oneliner_Meercat_{0}{1}_{2}", NoJokePrefix, onelinerId, i), OnelinerAnchor);
			yield return StartCoroutine(UIController.Instance.YieldForOnelinerBalloon(parameters));
		}

		// After all 18 oneliners have been played, the order is reshuffled and the index resets to
		// 0.
		if (++meercatTalkIndex >= NoJokes.Count()) {
			noJokePlaylist = noJokePlaylist.OrderBy(i => Random.value).ToList();
			meercatTalkIndex = 0;
		}

		StartCoroutine("LoopAnims");
		meercatTalking = false;
	}

	IEnumerator Joke() {
		yield return null;
		SoundBundleManager soundBundleMan = GameController.Story.SoundBundleMan;

		meercatTalking = true;

		// Speak
		string talkAnim = MeercatTalkAnims[UnityEngine.Random.Range(0, MeercatTalkAnims.Length)];
		animator.SetTrigger(talkAnim);

		// Waits until the scene's oneliner audio is available, because GetOneliner is called
		// below.
		while (!soundBundleMan.AreCurrentSceneOnelinersLoaded) {
			yield return null;
		}

		InitJokesIfNecessary();
		int jokeId = jokePlaylist[meercatTalkIndex];

		for (int i = 0; i < Jokes[jokeId]; ++i) {
			string onelinerKey = string.Format("oneliner_Meercat_{0}{1}_{2}", JokePrefix, jokeId, i);
			// The balloon is silent because this method plays the clip itself on jokeAudioSource,
			// which carries the meercat's pitch.
			BalloonParams parameters = BalloonParams.CreateSilentBalloon(gameObject, onelinerKey, OnelinerAnchor);

			AudioClip jokeClip = soundBundleMan.GetOneliner(onelinerKey);
			yield return StartCoroutine(LoadSound(jokeClip));
			// A missing clip still gets a 3 s display time, so the timing of the punchline remains
			// defined.
			float jokeClipLength = jokeClip != null ? jokeClip.length : 3.0f;
			if (jokeClip != null && jokeClip.loadState == AudioDataLoadState.Loaded) {
				jokeAudioSource.clip = jokeClip;
				jokeAudioSource.volume = GameController.Instance.VoicesVolume;
				jokeAudioSource.Play();
				parameters.NoDelayAfterAudio = true;
				parameters.ShowTime = jokeClipLength;
			}

			// The last line is the punchline
			if (i == Jokes[jokeId] - 1) {
				UIController.Instance.ShowOnelinerBalloon(parameters);
				// The punchline balloon is shown without waiting for it to finish. The laugh
				// starts 1.4 s before the clip ends, so a 3.0 s clip waits 1.6 s.
				yield return new WaitForSeconds(jokeClipLength - EstimatedPunchlineLaughTime);
			}
			else {
				yield return StartCoroutine(UIController.Instance.YieldForOnelinerBalloon(parameters));
			}
		}

		// Laugh with the joke
		string laughSoundKey = string.Format("oneliner_Meercat_Laugh{0}", laughIndex);
		AudioClip laughClip = soundBundleMan.GetOneliner(laughSoundKey);
		yield return StartCoroutine(LoadSound(laughClip));
		if (laughClip != null && laughClip.loadState == AudioDataLoadState.Loaded) {
			jokeAudioSource.PlayOneShot(laughClip, GameController.Instance.VoicesVolume);
		}

		// Every child of the parent laughs, this meercat included.
		IEnumerable<SBD_Meercat_Act2> bystanders = transform.parent.Cast<Transform>().Select(t => t.GetComponent<SBD_Meercat_Act2>());
		foreach (SBD_Meercat_Act2 a in bystanders) {
			a.Laugh();
		}

		yield return new WaitForSeconds(EstimatedPunchlineLaughTime);

		// Cycles through Laugh0 to Laugh4, then resets to 0 and reshuffles laughPlaylist.
		if (++laughIndex == NbLaughVariations) {
			laughPlaylist = laughPlaylist.OrderBy(i => Random.value).ToList();
			laughIndex = 0;
		}

		// After all 65 jokes, the joke order is reshuffled and the index returns to 0.
		if (++meercatTalkIndex == Jokes.Count()) {
			jokePlaylist = jokePlaylist.OrderBy(i => Random.value).ToList();
			meercatTalkIndex = 0;
		}
		meercatTalking = false;
	}

	private IEnumerator LoadSound(AudioClip c) {
		if (c != null) {
			// Keeps requesting the audio data until loading either succeeds or fails. A null clip
			// is skipped.
			while (c.loadState != AudioDataLoadState.Loaded && c.loadState != AudioDataLoadState.Failed) {
				yield return c.LoadAudioData();
			}
			if (c.loadState != AudioDataLoadState.Loaded) {
				Debug.LogErrorFormat("Unable to load sound {0}", c.name);
			}
		}
	}

	private void InitJokesIfNecessary() {
		// Reuses an existing AudioSource or adds one, and applies this meercat's pitch once.
		if (jokeAudioSource == null) {
			AudioSource src = this.gameObject.GetComponent<AudioSource>();
			if (src == null) {
				jokeAudioSource = this.gameObject.AddComponent<AudioSource>();
			}
			else {
				jokeAudioSource = src;
			}

			jokeAudioSource.pitch = pitchVariation;
		}

		if (jokePlaylist == null || jokePlaylist.Count() == 0) {
			jokePlaylist = Jokes.Keys.OrderBy(i => Random.value).ToList();
		}

		if (laughPlaylist == null || laughPlaylist.Count() == 0) {
			laughPlaylist = Enumerable.Range(0, NbLaughVariations).OrderBy(i => Random.value).ToList();
		}
	}

	/// <summary>
	/// With the default roll, about one call in three picks a variation. For example, a roll of 0.2
	/// outside joke mode picks from Idle2, Snuffelen or Snuffelen2, while a roll of 0.5 picks
	/// Idle1.
	/// </summary>
	public string GetNextAnimName() {
		float chance = UnityEngine.Random.value;
		string[] anims;
		if (jokeMode) {
			anims = chance < AnimationVariationChance ? IdleJokingVariationAnims : IdleJokingAnims;
		} else {
			anims = chance < AnimationVariationChance ? IdleNoJokingVariationAnims : IdleNoJokingAnims;
		}
		return anims[UnityEngine.Random.Range(0, anims.Length)];
	}

	#region IPointerClickHandler implementation

	public void OnPointerClick (PointerEventData eventData)
	{
		OnClick();
		// Marks the click as used once it has been handled.
		eventData.Use();
	}

	#endregion
}
