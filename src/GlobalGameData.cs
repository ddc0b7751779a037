/*
 * Holds level, audio and dialog references and loads a story's StoryData from a per-story asset
 * bundle. LoadStoryData starts a coroutine that downloads the bundle through AssetBundleManager
 * and takes StoryData from a prefab named after the story. IsLoaded turns true only once that
 * succeeds. UnloadStoryData releases the bundle by rebuilding the same URL.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lornevel;

[System.Serializable]
public class ItemsForSale 
{
	public int act;
	public List<Lornevel.Story.ActorId> shopItems;
	public List<Lornevel.Story.ActorId> omnimaatItems;
}


public class GlobalGameData : MonoBehaviour
{
	StoryData storyData = null;
	
	AssetBundle bundle = null;

	public bool IsLoaded
	{
		get { return storyData != null; }
	}

	public LevelInfo[] levelData;
	public AudioClip[] sharedAudioClips;

	public TextAsset generalDialogs;

	public void LoadStoryData(string story)
	{
		StartCoroutine(DoLoadStoryData(story));
	}

	private IEnumerator DoLoadStoryData(string story)
	{
		string url = GetDialogsAssetbundleUrl(story);

		yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));

		bundle = AssetBundleManager.Instance.GetAssetBundle(url);

		if (bundle != null)
		{
			storyData = bundle.LoadAsset<GameObject>(string.Format("{0}.prefab", story)).GetComponent<StoryData>();

			if (storyData == null)
			{
				Debug.LogErrorFormat("Failed to load dialog data for {0}", story);
			}
		}
		else
		{
			Debug.LogErrorFormat("Failed to load {0}", url);
        }

    }

	private static string GetDialogsAssetbundleUrl(string storyName)
	{
		return string.Format("{0}dialogs_{1}.assetbundle", PathInfo.AssetbundleBaseURL, storyName.ToLower());
	}
	
	public StoryData GetStoryData()
	{
		return storyData;
	}
	
	public void UnloadStoryData()
	{
		if (storyData != null)
		{
			// The URL is rebuilt from storyData.name, so this finds the loaded bundle only if that
			// name matches the story passed to LoadStoryData, ignoring case.
			string url = GetDialogsAssetbundleUrl(storyData.name);
			AssetBundleManager.Instance.Unload(url, true);
			storyData = null;
		}
	}
}
