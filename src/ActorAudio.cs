/*
 * Loads an actor's spoken tooltip and description clips from a per-language asset bundle named
 * after the actor's key. LoadAudio starts DoLoadAudio, which downloads the bundle through
 * AssetBundleManager, reads both clips and then unloads the bundle. IsLoaded and IsAvailable hold
 * only while the key stored at load time still equals the current ActorKey, so a change of the
 * actor's alternate key makes both false and lets the next LoadAudio fetch again.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(ActorInfo))]
public class ActorAudio : MonoBehaviour
{
    public AudioClip Tooltip { get; private set; }
    public AudioClip Description { get; private set; }

    private bool _isLoaded;
    private bool _isAvailable;

    public bool IsLoaded
    {
        // IsLoaded can be true with no clips, because a finished download counts even when no
        // bundle came back; IsAvailable is the flag that says the clips were read.
        get { return _isLoaded && _loadedKey == ActorKey; }
    }

    public bool IsAvailable
    {
        get { return _isAvailable && _loadedKey == ActorKey; }
    }

    private ActorInfo _actorInfo;

    public string ActorKey
    {
        get
        {
            if (_actorInfo == null)
            {
                _actorInfo = GetComponent<ActorInfo>();
            }
            // A null or empty alternate key falls back to actorName, so an actor named "lamp" with
            // no AltLocaKey loads actor_lamp.
            string altKey =  _actorInfo.Actor.State.AltLocaKey;
            return string.IsNullOrEmpty(altKey) ? _actorInfo.actorName : altKey;
        }
    }
    
    private string _loadedKey = string.Empty;
    public void LoadAudio()
    {
        StartCoroutine(DoLoadAudio());
    }
    
    private IEnumerator DoLoadAudio()
    {
        if (IsLoaded)
        { 
            yield break;
        }
        // Both flags are cleared first, so the properties read false while the download runs.
        _isLoaded = false;
        _isAvailable = false;
        _loadedKey = string.Empty;
        string key = ActorKey;
        string url = $"{Lornevel.Loca.TextLocalization.CurrentLanguage}/audiobundles/actor_{key}.assetbundle";
        
        yield return GameController.Instance.StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
        // This is set even if the bundle turns out null; only the branch below sets _isAvailable.
        _isLoaded = true;
        _loadedKey = key;

        AssetBundle audioBundle = AssetBundleManager.Instance.GetAssetBundle(url);
        if (audioBundle != null)
        {
            AssetBundleRequest request = audioBundle.LoadAssetAsync<AudioClip>($"tooltip_{key}");
            yield return request;
            Tooltip = request.asset as AudioClip;
            
            request = audioBundle.LoadAssetAsync<AudioClip>($"descr_{key}");
            yield return request;
            Description = request.asset as AudioClip;

            AssetBundleManager.Instance.Unload(url, false);
            _isAvailable = true;
        }
    }
}
