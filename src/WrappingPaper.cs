/*
 * Keeps a drawn wrapping paper image in the actor's image state and shows it on visuals. A
 * GameEnded message whose DrawGameParams names this actor and carries a non-empty last-drawn file
 * sets ImageFile, which writes and saves the state. Start waits for story state, downloads the
 * image, applies one texture to all visuals and refreshes the icon. The listener is active only
 * while the component is enabled.
 */
using System.Linq;
using System.Collections;
using Lornevel.Story;
using UnityEngine;
using System.IO;
using Lornevel;

[RequireComponent(typeof(ActorInfo))]
public class WrappingPaper : MonoBehaviour 
{
	/// <summary>
	/// IsWrappingPaper matches an actor's ObjectId against this fixed list.
	/// </summary>
	public static readonly int[] WrappingPaperIds = new int[]{ 311, 312, 313, 314, 315, 316, 317, 318, 319 };
	public static bool IsWrappingPaper(Lornevel.Story.Actor actor)
	{
		return WrappingPaperIds.Contains(actor.State.ObjectId);
	}

	public int DrawingWorkIndex
	{
		get {
			var id = DrawingWorkId;
			// The part after the first underscore must parse as an int, so a name like abc_7 gives
			// 7. An empty id gives -1.
			return !string.IsNullOrEmpty(id) ? 
					int.Parse(id.Split('_')[1]) : 
					-1;
		}
	}

	public string DrawingWorkId {
		get {
			string imageFile = ImageFile;
			if(!string.IsNullOrEmpty(imageFile))
			{
				// Strips folder and extension, so a path ending in abc_7.png gives abc_7.
				return Path.GetFileNameWithoutExtension(imageFile);
			}
            return string.Empty;
    	}
	}
	public string DrawingBaseID { get { return info.Actor.State.GetString("drawingbaseid"); } }

    /// <summary>
    /// Static, so the value is shared by every instance.
    /// </summary>
    public static int TextureResolution = 256;
    private ActorInfo info;
    public GameObject[] visuals;
    
	private string ImageFile
	{
		get {
			return info.Actor.State.GetString("image");
		}
		set {
			info.Actor.State.SetString("image", value);
            // The setter saves the state right after writing it.
            StateSaveRequest.SaveState(info.Actor.State);
		}
	}
	
	private void Awake()
	{
		info = gameObject.GetComponent<ActorInfo>();
	}
	
	private IEnumerator Start ()
	{
	    yield return StartCoroutine(DoUpdateMaterial(visuals));
        info.UpdateIcon();
	}

	private void OnEnable()
	{
		Messenger.AddListener<GameParams>(Messages.GameEnded, OnGameEnded);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<GameParams>(Messages.GameEnded, OnGameEnded);
	}
	
	private void OnGameEnded(GameParams p)
	{
		var dgp = p as DrawGameParams;
		if(dgp != null && dgp.ActorId == info.ActorId && !string.IsNullOrEmpty(dgp.LastDrawnImageFilename))
		{
			ImageFile = dgp.LastDrawnImageFilename;
		}
	}

    private IEnumerator DoUpdateMaterial(System.Collections.Generic.IEnumerable<GameObject> objs)
    {
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }
        if (!string.IsNullOrEmpty(ImageFile))
        {
            // A new download is made on each call, and using disposes the WWW once the texture is
            // loaded.
            using (WWW image = new WWW(DrawingInfo.GetUrl(ImageFile)))
            {
	            yield return image;
	            // A single texture is shared by all visuals. It is created even when the download
	            // fails.
	            Texture2D newTex = new Texture2D(TextureResolution, TextureResolution, TextureFormat.RGBA32, true);
	            if (string.IsNullOrEmpty(image.error))
	            {
		            image.LoadImageIntoTexture(newTex);
		            foreach (var obj in objs)
		            {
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
}
