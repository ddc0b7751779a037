/*
 * Coroutine extensions that fill quests, achievements and the timelock manager with audio clips
 * from language-specific asset bundles. Each builds a URL from the current language and a name,
 * then runs AssetBundleManager's download as a coroutine on a MonoSingleton host before reading
 * clips from the bundle. Each returns early when its target already looks loaded. The quest and
 * achievement loaders must be driven by the caller, while the timelock loader starts its own
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;

namespace Lornevel
{
    public static class AudioLoaderExtentions
    {
        public static IEnumerator LoadAudio(this Story.Quest quest)
        {
            // A set titleAudio is taken as the sign that this quest's audio is already loaded.
            if (quest.titleAudio != null)
                yield break;

            string url = string.Format("{0}/audiobundles/quest_{1}.assetbundle", Loca.TextLocalization.CurrentLanguage, quest.Name);
            yield return MonoSingleton<GameController>.Instance.StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
            AssetBundle bundle = AssetBundleManager.Instance.GetAssetBundle(url);


            if (bundle == null)
            {
                Debug.LogErrorFormat("Failed to load audio from {0}", url);
                yield break;
            }

            AudioClip[] clips = bundle.LoadAllAssets<AudioClip>();

            // hintAudio is replaced with NbHints empty slots before filling, so slots with no
            // matching clip stay null.
            quest.hintAudio = new AudioClip[quest.NbHints];

            for (int i = 0; i < clips.Length; i++)
            {
                // Names containing "desc" or "title" are checked first. Any other clip goes to the
                // first hint index whose digits appear in its name; with 12 hints, a clip named
                // hint_11 contains "1" and lands in slot 1.
                if (clips[i].name.Contains("desc"))
                    quest.descrAudio = clips[i];
                else if (clips[i].name.Contains("title"))
                    quest.titleAudio = clips[i];
                else
                    for (int j = 0; j < quest.NbHints; j++)
                        if (clips[i].name.Contains(j.ToString()))
                        {
                            quest.hintAudio[j] = clips[i];
                            break;
                        }
            }
        }


        public static IEnumerator LoadAudio(this Story.Achievement achievement)
        {
            if (achievement.IsLoaded)
                yield break;

            string url = string.Format("{0}/audiobundles/achievement_{1}.assetbundle", Loca.TextLocalization.CurrentLanguage, achievement.Name);
            yield return MonoSingleton<GameController>.Instance.StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
            AssetBundle audioBundle = AssetBundleManager.Instance.GetAssetBundle(url);

            if (audioBundle != null)
            {
                achievement.LabelAudio = audioBundle.LoadAsset<AudioClip>("label");
                achievement.LockedAudio = audioBundle.LoadAsset<AudioClip>("locked");
                achievement.UnlockedAudio = audioBundle.LoadAsset<AudioClip>("unlocked");

                AssetBundleManager.Instance.Unload(url, false);
            }
        }

        public static void LoadAudio(this Story.TimelockManager timelockManager)
        {
            // The coroutine runs on the TimelockManager singleton, while the instance passed in
            // only receives the data.
            MonoSingleton<Story.TimelockManager>.Instance.StartCoroutine(DoLoadAudio(timelockManager));
        }

        private static IEnumerator DoLoadAudio(Story.TimelockManager timelockManager)
        {
            if (timelockManager.IsAudioLoaded)
                yield break;

            string urlStorySpecific = string.Format("{0}/audiobundles/timelocks_{1}.assetbundle", Loca.TextLocalization.CurrentLanguage, GameController.Instance.CurrentStoryName.ToLower());
            string urlGeneral = string.Format("{0}/audiobundles/timelocks_general.assetbundle", Loca.TextLocalization.CurrentLanguage);

            List<string> urls = new List<string>();
            urls.Add(urlStorySpecific);
            urls.Add(urlGeneral);

            // Both URLs go to one DownloadAssetBundles call, and loading continues only if both
            // bundles are then available.
            yield return MonoSingleton<Story.TimelockManager>.Instance.StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundles(urls));

            AssetBundle storyBundle = AssetBundleManager.Instance.GetAssetBundle(urlStorySpecific);
            AssetBundle generalBundle = AssetBundleManager.Instance.GetAssetBundle(urlGeneral);

            if (storyBundle == null || generalBundle == null)
            {
                Debug.LogError("Failed to load timelock audio");
                yield break;
            }

            timelockManager.TimelockAudioList = new List<AudioClip>();

            // Story-specific clips are added before the general ones, so they come first in
            // TimelockAudioList.
            timelockManager.TimelockAudioList.AddRange(storyBundle.LoadAllAssets<AudioClip>());
            timelockManager.TimelockAudioList.AddRange(generalBundle.LoadAllAssets<AudioClip>());

            // not nescessary but for good manners
            storyBundle.Unload(false);
            generalBundle.Unload(false);
        }
    }
}
