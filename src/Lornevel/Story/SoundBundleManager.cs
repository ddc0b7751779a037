/*
 * Loads and caches audio clips. Shared clips are handed in directly and indexed by name; oneliner
 * clips come from per-language asset bundles. On each SceneLoaded message it waits for actors to
 * start and works out the bundles the scene needs: for each actor, the highest act bundle that
 * exists on the server, plus the current scene's own bundle. It loads these one after another,
 * with isLoadingOneliners set for the whole run. Loaded clips are cached both per bundle url and
 * in a flat lowercase-name lookup. Per-actor lookups search the cached clip names by pattern.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{

	public class SoundBundleManager : MonoSingleton<SoundBundleManager>
	{
		private bool isLoadingOneliners;
		/// <summary>
		/// Null until InitializeSharedAudio runs and again after Unload.
		/// </summary>
		private Dictionary<string, AudioClip> sharedAudioClips;

		/// <summary>
		/// Key: Url of assetbundle, Value: the AudioClips loaded from that assetbundle
		/// </summary>
		private readonly Dictionary<string, List<AudioClip>> loadedOnelinerBundles =
			new Dictionary<string, List<AudioClip>>();

		/// <summary>
		/// Flat lookup by lowercase clip name across all loaded bundles; when several bundles hold
		/// the same name, the first one loaded wins.
		/// </summary>
		private readonly Dictionary<string, AudioClip> loadedOneliners = new Dictionary<string, AudioClip>(); 


		public bool AreCurrentSceneOnelinersLoaded
		{
			get
			{
				// While a load is running this is false; otherwise the needed bundle list,
				// including server existence checks, is recomputed on every call.
				if (isLoadingOneliners)
					return false;

				IEnumerable<string> bundlesToLoad = GetOneLinerBundlesForScene(GameController.Instance.CurrentScene);
				return bundlesToLoad.All(bundle => MonoSingleton<AssetBundleManager>.Instance.IsLoaded(bundle));
			}
		}

		public override void Init()
		{
			Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
			base.Init();
		}

	    public void InitializeSharedAudio(AudioClip[] audioClips)
	    {
	        sharedAudioClips = new Dictionary<string, AudioClip>();

	        int count = audioClips.Length;

	        for (int i = 0; i < count; i++)
	        {
	            // Dictionary.Add throws if two clips share a name.
	            sharedAudioClips.Add(audioClips[i].name, audioClips[i]);
	        }
	    }

		public void Unload()
		{
			loadedOneliners.Clear();
			loadedOnelinerBundles.Clear();
		    sharedAudioClips = null;
		}

		/// <summary>
		/// E.g. language "en" and name "Forest" give
		/// "en/audiobundles/oneliners_forest.assetbundle".
		/// </summary>
		public static string ToOnelinerBundleUrl(string onelinerBundleName)
		{
			return
				string.Format("{0}/audiobundles/oneliners_{1}.assetbundle", TextLocalization.CurrentLanguage,
				              onelinerBundleName.ToLower());
		}

		private string GetOnelinerBundleUrl(string actorName, int act)
		{
			// E.g. story "Tale", actor "Bob", act 2 give the name "Tale_Bob_a2", so the URL ends
			// in "oneliners_tale_bob_a2.assetbundle".
			return ToOnelinerBundleUrl(string.Format("{0}_{1}_a{2}", GameController.Instance.CurrentStoryName, actorName, act));
		}

	    public AudioClip GetSound(string id)
	    {
	        if (!sharedAudioClips.ContainsKey(id))
	        {
                Debug.LogErrorFormat("'{0}' is not a shared audio clip.\nAre you sure the behaviour itself shouldn't be implementing it's own solution?", id);
	            return null;
	        }

	        return sharedAudioClips[id];
	    }

		private void OnSceneLoaded(string scene)
		{
			GameController.Instance.StartCoroutine(DoLoadOnelinersOnSceneLoad(scene));
		}

		private IEnumerable<string> GetOneLinerBundlesForScene(string scene)
		{
			var result = new List<string>();

			string[] actorsInScene = GameController.Story.ActorMan.GetNeededActorOnelinerBundleNames(scene);

			for (int i = 0, count = actorsInScene.Length; i < count; i++)
			{
				// Walks down from the current act to 1 and keeps only the first bundle found; e.g.
				// at act 3 with bundles for a1 and a2 on the server, only a2 is used. Actors with
				// no bundle add nothing.
				for (int act = GameController.Story.CurrentAct; act > 0; act--)
				{
					string onelinerBundleUrl = GetOnelinerBundleUrl(actorsInScene[i], act);
					bool exists = MonoSingleton<AssetBundleManager>.Instance.DoesBundleExistOnServer(onelinerBundleUrl);

					if (exists)
					{
						result.Add(onelinerBundleUrl);
						break;
					}
				}
			}

			// The scene bundle comes from GameController's current scene state, not from the scene
			// argument.
			SceneState currentSceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();

			if (currentSceneState != null && currentSceneState.HasOnelinerBundle)
			{
				result.Add(ToOnelinerBundleUrl(currentSceneState.Name));
			}

			return result;
		}

		private IEnumerator DoLoadOnelinersOnSceneLoad(string scene)
		{
			isLoadingOneliners = true;

			ActorManager actorMan = GameController.Story.ActorMan;

			// Bundle names come from ActorMan, so this waits until the actors have started.
			while (!actorMan.AreActorsStarted)
			{
				yield return null;
			}

			IEnumerable<string> bundlesToLoad = GetOneLinerBundlesForScene(scene);

			foreach (string bundleUrl in bundlesToLoad)
			{
				// Bundles load one after another; each waits for the previous download.
				yield return GameController.Instance.StartCoroutine(DoLoadOnelinerBundle(bundleUrl));
			}

			isLoadingOneliners = false;
		}

		/// <summary>
		/// Takes a bare bundle name and converts it to the language-specific URL before loading.
		/// </summary>
		public IEnumerator LoadOnelinerBundle(string bundle)
		{
			string bundleUrl = ToOnelinerBundleUrl(bundle);
			yield return DoLoadOnelinerBundle(bundleUrl);
		}

		private IEnumerator DoLoadOnelinerBundle(string bundleUrl)
		{
			// Already cached bundles are skipped.
			if (loadedOnelinerBundles.ContainsKey(bundleUrl))
			{
				yield break;
			}

			yield return
				GameController.Instance.StartCoroutine(
					MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(bundleUrl));

			AssetBundle bundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(bundleUrl);

			// If no bundle came back, nothing is cached, so a later call will try the download
			// again.
			if (bundle == null)
			{
				yield break;
			}

			AssetBundleRequest request = bundle.LoadAllAssetsAsync<AudioClip>();

			yield return request;

			var clips = new List<AudioClip>(request.allAssets.Cast<AudioClip>());

			// Cache the loaded audiolips.
			if (!loadedOnelinerBundles.ContainsKey(bundleUrl))
			{
				loadedOnelinerBundles.Add(bundleUrl, clips);

				foreach (AudioClip clip in clips)
				{
					string id = clip.name.ToLower();

					if (!loadedOneliners.ContainsKey(id))
					{
						loadedOneliners.Add(id, clip);
					}
				}
			}

			MonoSingleton<AssetBundleManager>.Instance.Unload(bundleUrl, false);
		}

		public AudioClip GetOneliner(string id)
		{
			string key = id.ToLower();

			if (loadedOneliners.ContainsKey(key))
			{
				// Looks up with id.ToLower(), the same lowercase key that was just checked.
				return loadedOneliners[id.ToLower()];
			}

				Debug.LogWarningFormat("Requested onliner {0} not loaded.", key);

			return null;
		}

		public AudioClip[] GetAllOneliners(string bundleName)
		{
			// Keys are bundle URLs, so a bare bundle name must go through ToOnelinerBundleUrl
			// first; unknown keys give an empty array.
			if (!loadedOnelinerBundles.ContainsKey(bundleName))
			{
				return new AudioClip[0];
			}

			return loadedOnelinerBundles[bundleName].ToArray();
		}

		public List<string> GetActorOneliners(string actorName, int group)
		{
			// Try to load the last oneliner bundle that the actor has available.
			// This way some funny things can happen when you skip scenes which the player may not recognize...

			string actorOnelinerBundle = string.Empty;
			int act = GameController.Story.CurrentAct;

			// When the loop breaks, act holds the act of the bundle that was found, and that act
			// is used in the clip search below.
			for (; act > 0; act--)
			{
				string bundleUrl = GetOnelinerBundleUrl(actorName, act);
				if (loadedOnelinerBundles.ContainsKey(bundleUrl))
				{
					actorOnelinerBundle = bundleUrl;
					break;
				}
			}

			// We just proceed - the actor may not have any oneliners. 
			if (string.IsNullOrEmpty(actorOnelinerBundle))
			{
				return new List<string>();
			}

			List<string> result = FetchActorClips(actorOnelinerBundle, actorName, act, group);

			if (result.Count > 0)
			{
				return result;
			}

			// We didn't find any Actor - specific lines in this group, so we use the default group.
			return FetchActorClips(actorOnelinerBundle, actorName, act, 0);
		}

		private List<string> FetchActorClips(string bundleName, string actorName, int act, int group)
		{
			var clips = new List<string>();

			int clipCount = loadedOnelinerBundles[bundleName].Count;
			// E.g. actor "Bob", story "Tale", act 2, group 1 give "oneliner_bob_ta2_1". Matching
			// uses Contains, so any clip whose name includes this text matches, including names
			// that carry on past the group number.
			string searchFor =
				string.Format("oneliner_{0}_{1}a{2}_{3}", actorName, GameController.Instance.CurrentStoryName.Substring(0, 1), act,
				              group).ToLower();

			for (int i = 0; i < clipCount; i++)
			{
				AudioClip clip = loadedOnelinerBundles[bundleName][i];

				if (clip.name.ToLower().Contains(searchFor))
				{
					// The clip's name is added in its original case; GetOneliner lowercases it
					// again for the lookup.
					clips.Add(clip.name);
				}
			}

			return clips;
		}
	}
}
