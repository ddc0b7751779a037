/*
 * Display for a book actor. Title, author and text come from localization keys built from the
 * actor id. The cover image is downloaded once per display and cached. Title and text audio come
 * from one per-language books bundle. LoadAudio runs its coroutine on GameController, not on this
 * display, and it holds the UI busy flag while it works.
 */
using System;
using System.Collections;
using Lornevel.Loca;
using UnityEngine;

public class BookDisplay : ActorDisplay
{
    public string LocalizedTitle { get { return TextLocalization.Get(Info.Actor.Id + "_Title"); } }
    public string LocalizedAuthor { get { return TextLocalization.Get(Info.Actor.Id + "_Author"); } }
    public string LocalizedText { get { return TextLocalization.Get(Info.Actor.Id + "_Text"); } }

    private Texture2D bookImage;
    public void LoadImage(Action<Texture2D> callback)
    {
        // A cached image goes to the callback at once, so the callback can run before LoadImage
        // returns.
        if(bookImage != null)
        {
            if (callback != null)
            {
                callback(bookImage);
            }
            return;
        }
        StartCoroutine(loadTextureResource(LocalizedBookImageUrl, callback));
    }
    
    private string LocalizedBookImageUrl
    {
        get { return $"{PathInfo.DataBaseURL}{TextLocalization.CurrentLanguage}/bookimages/{Actor.Id}.png"; }
    }

    private IEnumerator loadTextureResource(string address, Action<Texture2D> callback)
    {
        WWW www = new WWW(address);
        yield return www;
        // On a download error the callback is never called and nothing is cached, so a later call
        // tries again.
        if(!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError($"Error loading texture at adress {address}, Error: {www.error}");
            yield break;
        }
        var loadedTexture = new Texture2D(www.texture.width, www.texture.height);
        www.LoadImageIntoTexture(loadedTexture);
        bookImage = loadedTexture;

        if (callback != null)
        {
            callback(bookImage);
        }
    }
    
    public AudioClip TitleAudio { get; private set;}
    public bool TitleAudioReady { get { return TitleAudio != null && TitleAudio.loadState == AudioDataLoadState.Loaded; } }

    public AudioClip TextAudio { get; private set; }
    public bool TextAudioReady { get { return TextAudio != null && TextAudio.loadState == AudioDataLoadState.Loaded; } }

    public void LoadAudio()
    {
        GameController.Instance.StartCoroutine(DoLoadAudio());
    }

    private IEnumerator DoLoadAudio()
    {
        // This returns early only when both clips exist; the Ready properties also require
        // loadState Loaded.
        if (TitleAudio!=null && TextAudio != null) yield break;

        UIController.Instance.SetBusy(true);

        string url = $"{TextLocalization.CurrentLanguage}/audiobundles/books.assetbundle";
        yield return GameController.Instance.StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
        AssetBundle bookbundle = AssetBundleManager.Instance.GetAssetBundle(url);
        if (bookbundle == null)
        {
            Debug.LogWarning($"Error getting oneliner bundle for books");
            // Busy is cleared on this path too, so the UI is not left marked busy.
            UIController.Instance.SetBusy(false);
            yield break;
        }
        TitleAudio = bookbundle.LoadAsset<AudioClip>(Actor.Id + "_Title");
        TextAudio = bookbundle.LoadAsset<AudioClip>(Actor.Id + "_Text");

        UIController.Instance.SetBusy(false);
    }
}
