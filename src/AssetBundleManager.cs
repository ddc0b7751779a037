/*
 * Downloads, caches and reference-counts asset bundles keyed by their lowercased file name. Init
 * loads two XML manifests that give per-file versions. DownloadAssetBundle waits for those
 * manifests, then either joins an existing entry by taking a reference or creates a new one and
 * makes up to ten requests. Callers can poll IsLoaded or DownloadAssetBundles, or queue URLs with
 * PreloadAssetBundle, which downloads them one at a time. Unload releases a reference. After each
 * load screen, UnloadAll drops loaded bundles that have no references. Aborted gameplay stops
 * coroutines and drops unfinished entries.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lornevel;
using UnityEngine;
using UnityEngine.Networking;

public class AssetBundleManager : MonoSingleton<AssetBundleManager>
{
    #region Public types

    /// <summary>
    /// Loaded becomes true once either a bundle or an error is set, so a failed download also
    /// counts as loaded. Callers have to check AssetBundle for null.
    /// </summary>
    public class AssetBundleRef
    {
        public AssetBundleRef(int version) { Version = version; }
        public int Version { get; private set; }
        public string Error { get; set; }
        public AssetBundle AssetBundle { get; set; }
        public bool Loaded { get { return AssetBundle != null || !string.IsNullOrEmpty(Error); } }
        public int ReferencedCount { get; set; }
        public int NbAttempts { get; set; }

        public void Unload(bool allObjects)
        {
            if (AssetBundle != null) { AssetBundle.Unload(allObjects); AssetBundle = null; }
        }
    }

    #endregion

    #region Private vars

    AssetBundleManifest manifest;
    const int _maxNbAttempts = 10;

    // list of bundle references; substitute with game if you have a general way of getting which bundles are in use in the game
    readonly Dictionary<string, AssetBundleRef> dictAssetBundleRefs = new Dictionary<string, AssetBundleRef>();
    readonly List<string> preloadQueue = new List<string>();

    bool isPreloading;
    bool isManifestLoaded;

    int itemsDownloading;

    #endregion

    #region Properties

    public bool IsManifestLoaded { get { return isManifestLoaded; } }

    /// <summary>
    /// A manifest version of 0 or more is used as is. A negative version falls back to the build
    /// number.
    /// </summary>
    int GetVersion(string fname)
    {
        var version = manifest.GetVersion(fname);
        if (version >= 0) { return version; }
        return VersionInfo.Version.Build;
    }

    /// <summary>
    /// This counts entries created by DownloadAssetBundle that have not finished yet.
    /// </summary>
    private bool BusyDownloading { get { return itemsDownloading > 0; } }

    public bool IsBusy { get { return isPreloading || BusyDownloading; } }
    #endregion

    #region Unity calls

    private void OnEnable()
    {
        Messenger.AddListener<string>(Messages.LoadScreenDone, OnLoadScreenDone);
        Messenger.AddListener(Messages.GameplayAborted, OnGameAborted);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<string>(Messages.LoadScreenDone, OnLoadScreenDone);
        Messenger.RemoveListener(Messages.GameplayAborted, OnGameAborted);
    }

    #endregion


    #region Public methods

    // Load the manifests at ingame startup
    public override void Init()
    {
        StartCoroutine(LoadManifests());
    }
            
    IEnumerator LoadManifests()
    {
        // If other managers have to wait for AssetBundleManager, something is wrong
        isManifestLoaded = false;
        manifest = new AssetBundleManifest();
        yield return StartCoroutine(LoadXml("assetbundlesmanifest.xml"));                            // Contains AssetBundles (background, collectibles, ...)
        yield return StartCoroutine(LoadXml("gameassetbundlesmanifest.xml"));                        // Contains gameAssetBundles
        isManifestLoaded = true;
    }

    IEnumerator LoadXml(string fname)
    {
        // Without internet, gameplay is aborted and this manifest adds nothing.
        if (GameController.Instance.IsInternetAvailable)
        {
            using(WWW www = new WWW(PathInfo.DataBaseURL + fname))
            {
                yield return www;
                // A failed manifest is logged and reported, and loading moves on. isManifestLoaded
                // still becomes true even if both manifests fail.
                if (!string.IsNullOrEmpty(www.error)) { Debug.LogWarningFormat("Failed to download {0}: {1}", www.url, www.error); Bugsnag.NotifyAssetBundleError("Failed downloading manifest", www.error, www.url, 0, "Assetbundles"); }
                else { manifest.AddFromXml(www.text); }
            }
        }
        else
        {
            GameController.Instance.AbortGameplay();
        }
    }

    public bool DoesBundleExistOnServer(string url)
    {
        string fname = Path.GetFileName(url.ToLower());
        return manifest.infos.Keys.Contains(fname);
    }

    // Check if the assetbundle was already downloaded
    public bool HasAssetBundle(string url)
    {
        // This is also true for entries that are still downloading or that ended with an error.
        return dictAssetBundleRefs.ContainsKey(Path.GetFileName(url.ToLower()));
    }

    // Retrieve the assetbundle
    public AssetBundle GetAssetBundle(string url)
    {
        AssetBundleRef bundleRef;
        string fname = System.IO.Path.GetFileName(url).ToLower();
        if (dictAssetBundleRefs.TryGetValue(fname, out bundleRef)) { return bundleRef.AssetBundle; }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// A URL with an existing entry is skipped. The queue coroutine runs on GameController, so
    /// StopAllCoroutines on this component does not stop it.
    /// </summary>
    public void PreloadAssetBundle(string url)
    {
        if (!HasAssetBundle(url))
        {
            preloadQueue.Add(url);
            if (!isPreloading)
                GameController.Instance.StartCoroutine(PreloadAssetBundleQueue());
        }
    }

    #endregion

    #region Preload coroutine

    IEnumerator PreloadAssetBundleQueue()
    {
        isPreloading = true;
        // Each download waits until no counted download is running, so queued bundles load one
        // after another.
        while(preloadQueue.Count > 0)
        {
            while (BusyDownloading) yield return null;
            string url = preloadQueue[0];
            preloadQueue.RemoveAt(0);
            // This is checked again because the URL may have been queued twice or loaded in the
            // meantime.
            if (!HasAssetBundle(url))
            {
                yield return GameController.Instance.StartCoroutine(DownloadAssetBundle(url));
            }
        }
        isPreloading = false;
    }

    /// <summary>
    /// Waits until every URL counts as loaded, error included. IsLoaded starts downloads for URLs
    /// that have no entry. An empty list finishes at once.
    /// </summary>
    public IEnumerator DownloadAssetBundles(List<string> urls)
    {
        bool allLoaded = false;
        while(!allLoaded)
        {
            allLoaded = true;

            // IsLoaded is evaluated before the &&, so every URL is checked and started even after
            // one has been found unloaded.
            foreach (string url in urls)
                allLoaded = IsLoaded(url) && allLoaded;

            if (!allLoaded)
                yield return null;
        }
    }

    public IEnumerator DownloadAssetBundle(string url)
    {
        while (!isManifestLoaded)
        {
            yield return null;
        }

        string fname = System.IO.Path.GetFileName(url).ToLower();
        AssetBundleRef abRef;
        // For an existing entry, take a reference and wait. Stop waiting if the entry is removed.
        if (dictAssetBundleRefs.TryGetValue(fname, out abRef))
        {
            // A joining caller takes a reference and waits. It gives up if the entry disappears,
            // as it does when gameplay is aborted.
            ++abRef.ReferencedCount;                
            while (!abRef.Loaded)
            {
                yield return null;
                AbortOnNoConnection();
                if (!dictAssetBundleRefs.ContainsKey(fname))
                {
                    Debug.LogError(string.Format("Failed to find {0} in assetbundle dict", fname));
                    yield break;
                }
            }
        }
        else
        {
            // The entry is added before the first yield, so concurrent callers join it instead of
            // starting a second download.
            itemsDownloading++;

            // we add first the ref and will wait until the init has been done 
            abRef = new AssetBundleRef(GetVersion(fname));
            ++abRef.ReferencedCount;
            dictAssetBundleRefs.Add(fname, abRef);

            // A URL containing "://" is used directly. Any other URL is appended to DataBaseURL.
            // The whole URL is lowercased.
            string fullurl = (url.Contains("://") ? url.ToLower() : PathInfo.DataBaseURL + url).ToLower();

            while (!Caching.ready) { yield return null; }

            AbortOnNoConnection();

            abRef.NbAttempts = 0;
           
            while (abRef.NbAttempts < _maxNbAttempts)
            {
                // The cache version passed to the request is the build number.
                using (UnityWebRequest www = UnityWebRequest.GetAssetBundle(fullurl, (uint)VersionInfo.Version.Build, 0))
                {
                    yield return www.Send();
                    // After a network error, the error is cleared unless this was the last
                    // attempt, so Loaded stays false and the loop retries. Attempts 0 to 8 clear
                    // it, and attempt 9 keeps it. A 404 ends retries at once, and 404s for
                    // audiobundles are recorded without being reported.
                    if (www.isNetworkError) { ReportFailure(abRef, "AB download failed", www); if (abRef.NbAttempts < _maxNbAttempts - 1) abRef.Error = null; }
                    else if (www.responseCode == 404) { abRef.NbAttempts = _maxNbAttempts; if (!fullurl.Contains("audiobundles")) ReportFailure(abRef, "AB does not exist on server", www); else abRef.Error = www.error; }
                    else
                    {
                        // If GetContent returns null, the loop goes on to another attempt.
                        abRef.AssetBundle = DownloadHandlerAssetBundle.GetContent(www);
                        if (abRef.AssetBundle != null)
                        {
                            break;
                        }
                    }
                    
                }
                ++abRef.NbAttempts;
            }
            // If nothing was set, an error is recorded so that callers waiting on Loaded stop
            // waiting.
            if (!abRef.Loaded) abRef.Error = "AB download failed";
            AssetBundleRef current;
            // If the dictionary no longer holds this same entry, an abort has already reset the
            // counter, so the counter is left alone and the bundle is unloaded instead.
            if (dictAssetBundleRefs.TryGetValue(fname, out current) && current == abRef) itemsDownloading--;
            else abRef.Unload(false);
        }
    }

    static private void ReportFailure(AssetBundleRef abRef, string error, UnityWebRequest failedRequest)
    {
        abRef.Error = string.IsNullOrEmpty(failedRequest.error) ? error : failedRequest.error;
        Debug.LogWarningFormat("AB download failed for {0}: {1}, response code {2}", failedRequest.url, abRef.Error, failedRequest.responseCode);
        // Only failures on or after the ninth attempt are reported. A 404 sets the attempt count
        // to the maximum first, so a reported 404 is always sent.
        if (abRef.NbAttempts >= _maxNbAttempts - 1) Bugsnag.NotifyAssetBundleError(error, abRef.Error, failedRequest.url, failedRequest.responseCode, null);
    }

    void AbortOnNoConnection()
    {
        if (!GameController.Instance.IsInternetAvailable)
            GameController.Instance.AbortGameplay();
    }

    void OnGameAborted()
    {
        // Stops only coroutines on this component. Loaded entries in the dictionary are kept.
        StopAllCoroutines();
        isPreloading = false;
        itemsDownloading = 0;
        // Unfinished entries are removed so that joined coroutines stop waiting. Loaded entries
        // stay.
        foreach (var key in dictAssetBundleRefs.Where(p => !p.Value.Loaded).Select(p => p.Key).ToList()) dictAssetBundleRefs.Remove(key);
    }

    #endregion

    #region Standard asset bundles

    public void Unload(string url, bool allObjects)
    {
        string fname = System.IO.Path.GetFileName(url).ToLower();
        AssetBundleRef abRef;
        if (dictAssetBundleRefs.TryGetValue(fname, out abRef))
        {
            // The reference count never drops below 0. At 0 a loaded bundle is unloaded and its entry
            // removed; an entry still downloading is kept.
            if (abRef.ReferencedCount > 0) { --abRef.ReferencedCount; }
            if (abRef.ReferencedCount == 0 && abRef.Loaded)
            {
                abRef.Unload(allObjects);
                dictAssetBundleRefs.Remove(fname);
            }
        }
    }

    public bool IsLoaded(string url)
    {
        string fname = System.IO.Path.GetFileName(url).ToLower();
        if (!dictAssetBundleRefs.ContainsKey(fname))
        {
            // With the manifests loaded, the coroutine runs synchronously up to its first yield,
            // which comes after the entry is added. The lookup below then finds that entry.
            StartCoroutine(DownloadAssetBundle(url));
        }

        return dictAssetBundleRefs[fname].Loaded;
    }

    void OnLoadScreenDone(string scene)
    {
        // After every load screen, unreferenced bundles are dropped and unused assets are freed.
        UnloadAll();
        Resources.UnloadUnusedAssets();
    }

    public void UnloadAll()
    {
        string[] keys = dictAssetBundleRefs.Keys.ToArray<string>();
        var nAssets = keys.Length;
        for (var iAsset = 0; iAsset < nAssets; iAsset++)
        {
            var abRef = dictAssetBundleRefs[keys[iAsset]];
            // Only bundles with no references are dropped. Entries that ended with an error have
            // no bundle and stay in the dictionary.
            if (abRef.Loaded && abRef.AssetBundle != null && abRef.ReferencedCount == 0)
            {
                abRef.AssetBundle.Unload(false);
                dictAssetBundleRefs.Remove(keys[iAsset]);
            }
        }
    }
    #endregion
}
