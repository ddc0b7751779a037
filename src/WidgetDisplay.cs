/*
 * Base for item displays shown in the UI. LoadAssets downloads and keeps the bundle at
 * AssetBundlePath when a subclass supplies one, and it must finish before subclasses read Bundle
 * in CreateInstance. CreateInstance clones this object and activates the clone.
 */
using System.Collections;
using UnityEngine;

public abstract class WidgetDisplay : MonoBehaviour
{
	[Tooltip("Optional arbitrary scale to apply on the widget when displayed.")]
	public float displayScale = 1.0f;

    public abstract string Title { get; }
    public abstract string Description { get; }

    protected AssetBundle Bundle { get; private set; }
    protected virtual string AssetBundlePath { get { return string.Empty; } }

    public virtual bool CanGenerateIcon { get { return true; } }

	public IEnumerator LoadAssets()
	{
        // The default empty path skips loading and leaves Bundle null.
        if (!string.IsNullOrEmpty(AssetBundlePath))
        {
            yield return UIController.Instance.StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(AssetBundlePath));
            Bundle = AssetBundleManager.Instance.GetAssetBundle(AssetBundlePath);
        }
	}

    public virtual WidgetDisplay CreateInstance()
    {
        var r = Instantiate(gameObject).GetComponent<WidgetDisplay>();
        r.gameObject.SetActive(true);
        return r;
    }
}
