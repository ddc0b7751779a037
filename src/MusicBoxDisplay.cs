/*
 * Plays a song while the display is enabled. OnEnable dims the game's music and starts
 * DoPlayMusicBox. OnDisable stops that coroutine and the source, then restores the music volume.
 * The coroutine downloads a per-language bundle named from the lowercased songName and loads the
 * clip named exactly songName. It waits for the audio data, unloads the bundle and plays the clip.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(SoundEffect))]
public class MusicBoxDisplay : ActorDisplay
{
    [Header("Song comes from a bundle, but is influenced by Effects volume")]
    public string songName;

    private AudioSource _musicBoxSource;
    private IEnumerator _musicBoxRoutine;
    void Awake()
    {
        // Awake runs before OnEnable, so the source is cached before the coroutine or OnDisable
        // needs it; RequireComponent ensures it exists.
        _musicBoxSource = GetComponent<AudioSource>();
    }
    void OnEnable()
    {
        GameController.Instance.MusicMan.DimVolume(true);
        // The IEnumerator is kept so that OnDisable can stop this exact run.
        _musicBoxRoutine = DoPlayMusicBox();
        StartCoroutine(_musicBoxRoutine);
    }

    void OnDisable()
    {
        if (_musicBoxRoutine != null)
        {
            StopCoroutine(_musicBoxRoutine);    
        }
        _musicBoxSource.Stop();
        GameController.Instance.MusicMan.DimVolume(false);
    }

    IEnumerator DoPlayMusicBox()
    {
        string url = string.Format("{0}/audiobundles/music_{1}.assetbundle", Lornevel.Loca.TextLocalization.CurrentLanguage, songName.ToLower());
        yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
        AssetBundle musicBundle = AssetBundleManager.Instance.GetAssetBundle(url);
        if (musicBundle == null)
        {
            Debug.LogErrorFormat("Error getting music assetbundle {0}", url);
            yield break;
        }

        AssetBundleRequest request = musicBundle.LoadAssetAsync<AudioClip>(songName);
        yield return request;
        AudioClip loadedSong = request.asset as AudioClip;
        if (loadedSong == null)
        {
            Debug.LogErrorFormat("Failed getting audio from music assetbundle : {0}", url);
            yield break;

        }
        while (loadedSong.loadState != AudioDataLoadState.Loaded && loadedSong.loadState != AudioDataLoadState.Failed)
        {
            // LoadAudioData returns a bool, so each pass requests loading and waits one frame.
            yield return loadedSong.LoadAudioData();
        }
        AssetBundleManager.Instance.Unload(url, false);

        _musicBoxSource.clip = loadedSong;
        _musicBoxSource.Play();
    }
}
