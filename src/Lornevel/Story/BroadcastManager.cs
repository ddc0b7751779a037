/*
 * Plays random speaker voice clips in the corridor scene and lets story code play a named clip
 * instead. Init subscribes to scene loads, and each corridor load counts down a random number of
 * visits. At zero, a coroutine waits a random delay and loads the speaker clips on first use. It
 * then plays a clip not yet played whose name carries no tag of a speaker whose actor has an
 * instance. BroadcastStoryClip sets overridden, which makes a pending random broadcast skip until
 * another scene loads, and plays a story clip after two seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
    public class BroadcastManager
    {
        /// <summary>
        /// Maps actor names to substrings of clip names; when the named actor has an instance,
        /// clips containing the substring are left out.
        /// </summary>
        private static readonly Dictionary<string, string> actorFilters = new Dictionary<string, string>
        {
            {"Kosmon", "speaker_Kosmon"},
            {"MadameQ", "speaker_MadameQ"},
            {"Monocle", "speaker_Monocle"}
        };

        private int minVisitsBeforeBroadcast = 2;
        private int maxVisitsBeforeBroadcast = 6;
        private int corridorVisitsBeforeBroadcast;

        private float minSpeakerStartTime = 3, maxSpeakerStartTime = 20;

        private Dictionary<string,AudioClip> storyClips;
        private List<AudioClip> clips;

        private List<string> allreadyPlayed = new List<string>();

        private bool overridden;

        public void Init()
        {
            Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneChanged);

            // The int overload of Random.Range excludes the upper bound, so 2 and 6 give a count
            // of 2 to 5 corridor visits.
            corridorVisitsBeforeBroadcast = UnityEngine.Random.Range(minVisitsBeforeBroadcast, maxVisitsBeforeBroadcast);
        }

        private void OnSceneChanged(string scene)
        {
            if (GlobalNames.CorridorSceneName == scene)
            {
                // Example: with a count of 3, the third corridor load starts a broadcast and a new
                // count is drawn. Loading any other scene clears overridden so random broadcasts
                // can play again.
                if (--corridorVisitsBeforeBroadcast <= 0)
                {
                    GameController.Instance.StartCoroutine(DoBroadcast());
                    corridorVisitsBeforeBroadcast = UnityEngine.Random.Range(minVisitsBeforeBroadcast, maxVisitsBeforeBroadcast);
                }
            }
            else
            {
                overridden = false;
            }
        }

        private IEnumerator DoBroadcast()
        {
            // The float overload includes both ends, so the broadcast waits 3 to 20 seconds.
            var broadcastStartTime = UnityEngine.Random.Range(minSpeakerStartTime, maxSpeakerStartTime);
            yield return new WaitForSeconds(broadcastStartTime);

            if (clips == null)
                yield return GameController.Instance.StartCoroutine(GetClips());

            // Checked after the wait, since the player may have left the corridor or a story clip
            // may have taken over in the meantime.
            if (GameController.Instance.CurrentScene != GlobalNames.CorridorSceneName || overridden)
                yield break;

            // find out what actors are in the game - to filter which voiceracords to play
            List<string> filters = new List<string>();
            foreach (var actorFilter in actorFilters)
            {
                Actor a = GameController.Story.ActorMan.FindActorByName(actorFilter.Key);
                if (a.ActorInstance != null)
                {
                    filters.Add(actorFilter.Value);
                }
            }

            // A clip is kept only when its name contains neither a played clip name nor the tag of
            // a present speaker.
            var possibleClips = clips.Where(clip => !allreadyPlayed.Any(f => clip.name.Contains(f)) && !filters.Any(f => clip.name.Contains(f))).ToList();

            // When every remaining clip is excluded, the played list is cleared and the choice is
            // made again. Nothing is played only when the filters exclude every clip.
            if (possibleClips.Count == 0)
            {
                allreadyPlayed.Clear();
                possibleClips = clips.Where(clip => !filters.Any(f => clip.name.Contains(f))).ToList();
            }
            if (possibleClips.Count == 0)
            {
                yield break;
            }

            var randomIndex = UnityEngine.Random.Range(0, possibleClips.Count);
            MonoSingleton<UIController>.Instance.OneShot(possibleClips[randomIndex]);
            allreadyPlayed.Add(possibleClips[randomIndex].name);

            // Once the played list holds as many names as there are clips, it is cleared so the
            // cycle starts over.
            if (allreadyPlayed.Count == clips.Count)
            {
                allreadyPlayed.Clear();
            }
        }

        private IEnumerator GetClips()
        {
            // The bundle path depends on the current language; clips stays unset when no bundle is
            // returned, so the next broadcast loads again.
            var url = string.Format("{0}/audiobundles/speaker.assetbundle", TextLocalization.CurrentLanguage);
            yield return GameController.Instance.StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
            var audioBundle = AssetBundleManager.Instance.GetAssetBundle(url);
            if (audioBundle != null)
            {
                var audioObjs = audioBundle.LoadAllAssets<AudioClip>();
                clips = new List<AudioClip>();
                foreach (var clip in audioObjs)
                {
                    clips.Add(clip);
                }
            }
        }

        private IEnumerator GetStoryClips()
        {
            var url = string.Format("{0}/audiobundles/storyspeaker.assetbundle", TextLocalization.CurrentLanguage);
            yield return GameController.Instance.StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
            var audioBundle = AssetBundleManager.Instance.GetAssetBundle(url);
            if (audioBundle != null)
            {
                var audioObjs = audioBundle.LoadAllAssets<AudioClip>();
                storyClips = new Dictionary<string,AudioClip>();
                foreach (var clip in audioObjs)
                {
                    // Clips are keyed by asset name; Dictionary.Add throws if two clips share a
                    // name.
                    storyClips.Add(clip.name, clip);
                }
            }
        }

        /// <summary>
        /// Acts only in the corridor; the overridden flag makes any pending random broadcast skip
        /// playing.
        /// </summary>
        public void BroadcastStoryClip(string clipName)
        {
            if (GameController.Instance.CurrentScene != GlobalNames.CorridorSceneName)
                return;
            overridden = true;
            GameController.Instance.StartCoroutine(DoOverride(clipName));
        }

        /// <summary>
        /// The story bundle is loaded once on first use; an unknown clip name logs a warning and
        /// plays nothing.
        /// </summary>
        private IEnumerator DoOverride(string clipName)
        {
            if (storyClips == null)
                yield return GameController.Instance.StartCoroutine(GetStoryClips());
            if (!storyClips.ContainsKey(clipName))
            {
                Debug.LogWarningFormat("Storyspeaker clip '{0}' not found.", clipName);
                yield break;
            }

            yield return new WaitForSeconds(2);

            MonoSingleton<UIController>.Instance.OneShot(storyClips[clipName]);
        }
    }
}
