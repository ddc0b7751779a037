/*
 * Puts a player's drawing onto an actor's visuals. The image file name lives in the actor state
 * under "image", and assigning it saves that state. When a game ends with DrawGameParams for this
 * actor and a drawn file name, that name is stored. On Start the image is downloaded with WWW from
 * DrawingInfo.GetUrl once story state has loaded. It is copied into a new ARGB32 texture with
 * mipmaps and set as the main texture of every visual, then the actor icon is refreshed.
 * OnGameEnded only stores the name; the material is not reloaded there.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

[RequireComponent(typeof(ActorInfo))]
public class SearchMessage : MonoBehaviour
{
    private WWW image;

    private ActorInfo info;

    public GameObject[] visuals;


    /// <summary>
    /// Every assignment triggers a state save.
    /// </summary>
    private string ImageFile
    {
        get { return info.Actor.State.GetString("image"); }
        set
        {
            info.Actor.State.SetString("image", value);
            StateSaveRequest.SaveState(info.Actor.State);
        }
    }

    public string DrawingBaseID
    {
        get { return info.Actor.State.GetString("drawingbaseid"); }
    }

    /// <summary>
    /// E.g. image "folder/abc_7.png" gives work id "abc_7"; the text after the first underscore
    /// gives 7. With no image it is -1.
    /// </summary>
    public int DrawingWorkIndex
    {
        get
        {
            string wid = DrawingWorkId;

            if (!string.IsNullOrEmpty(wid))
            {
                string[] baseid = wid.Split('_');
                return int.Parse(baseid[1]);
            }
            return -1;
        }
    }

    public string DrawingWorkId
    {
        get
        {
            string imgfile = ImageFile;

            if (!string.IsNullOrEmpty(imgfile))
            {
                return Path.GetFileNameWithoutExtension(imgfile);
            }

            return string.Empty;
        }
    }

    private void Awake()
    {
        // RequireComponent makes sure an ActorInfo exists on the same object.
        info = gameObject.GetComponent<ActorInfo>();
    }


    private IEnumerator Start()
    {
        yield return StartCoroutine(UpdateMaterial(false, visuals));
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
        var parms = p as DrawGameParams;

        if (parms != null && parms.ActorId == info.ActorId && !string.IsNullOrEmpty(parms.LastDrawnImageFilename))
        {
            ImageFile = parms.LastDrawnImageFilename;
        }
    }

    private IEnumerator UpdateMaterial(bool force, IEnumerable<GameObject> objs)
    {
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }


        if (!string.IsNullOrEmpty(ImageFile))
        {
            // An existing WWW is reused unless force is set.
            if (image == null || force)
                image = new WWW(DrawingInfo.GetUrl(ImageFile));

            yield return image;

            if (string.IsNullOrEmpty(image.error))
            {
                var t = new Texture2D(image.texture.width, image.texture.height, TextureFormat.ARGB32, true);
                image.LoadImageIntoTexture(t);

                foreach (GameObject obj in objs)
                {
                    // Renderer.material gives each object its own material instance, so the
                    // texture is not applied to a shared material.
                    obj.GetComponent<Renderer>().material.mainTexture = t;
                }

                image.Dispose();
                image = null;
            }
            else
            {
                Debug.LogError(string.Format("Failed to load {0}: {1}", ImageFile, image.error));
            }
        }
    }
}
