/*
 * Textures a gift's visuals with its wrapping paper image. The wrap paper and gift ids are stored
 * in the actor's state. ImageFile looks up the wrap paper actor by that id and reads its image.
 * UpdateMaterial waits for story state, downloads the image and gives each object its own texture.
 * Start runs it on visuals and then refreshes the icon.
 */
using System.Collections;
using UnityEngine;
using Lornevel.Story;


[RequireComponent(typeof(ActorInfo))]
public class WrappedGift : MonoBehaviour
{
    /// <summary>
    /// Both ids are read and written on the actor's state rather than on fields.
    /// </summary>
    public string WrapPaperId { get { return info.Actor.State.GetString("wrappaperid"); } set { info.Actor.State.SetString("wrappaperid", value); }}
    public string GiftId { get { return info.Actor.State.GetString("giftid"); } set { info.Actor.State.SetString("giftid", value); }}

	private string ImageFile
	{
		get {
			var actor = GameController.Story.ActorMan.GetActorByStateId(WrapPaperId);
			return actor.State.GetString("image");
		}
	}
	
    private ActorInfo info;
    private WWW image;
    public GameObject[] visuals;

	private void Awake()
	{
		info = gameObject.GetComponent<ActorInfo>();
	}
	
	private IEnumerator Start()
	{
		yield return StartCoroutine(UpdateMaterial(false, visuals));
		info.UpdateIcon();
	}
	
	public void UpdateMaterial(System.Collections.Generic.IEnumerable<GameObject> objs)
	{
		StartCoroutine(UpdateMaterial(false, objs));
	}
	
	private IEnumerator UpdateMaterial(bool force, System.Collections.Generic.IEnumerable<GameObject> objs)
	{
		while (!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		
		// Every ImageFile access repeats the actor lookup. An empty image name leaves the
		// materials unchanged.
		if (!string.IsNullOrEmpty(ImageFile))
		{
			// The download is cached in image and reused unless force is set. The public overload
			// always passes false.
			if (image == null || force)
			{
				image = new WWW(DrawingInfo.GetUrl(ImageFile));
			}
			yield return image;
			if (string.IsNullOrEmpty(image.error))
			{
				foreach (var obj in objs)
				{
					// Each object gets a separate texture with mipmaps, sized to the downloaded
					// image.
					Texture2D newTex = new Texture2D(image.texture.width, image.texture.height, TextureFormat.RGBA32, true);
					image.LoadImageIntoTexture(newTex);
					obj.GetComponent<Renderer>().material.mainTexture = newTex;
				}
			}
			else
			{
				Debug.LogError(string.Format("Failed to load {0}: {1}", ImageFile, image.error));
			}
		}
	}
}
