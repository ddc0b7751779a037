/*
 * Shows the player's story drawings on canvases in the corridor scene. Once a profile exists, Init
 * requests both the drawing metadata and the list of drawing files. ProcessImages waits for the
 * file list, then keeps the miniature files whose drawing id is flagged as a story drawing. On
 * each corridor load, unassigned drawings get random free canvas slots, and each assigned image is
 * downloaded once, cached on its drawing and put on its canvas object. NotifyImageSaved clears a
 * cached download or adds a new file for the next corridor load.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel.Networking;
using UnityEngine;

namespace Lornevel.Story
{
    public class CorridorDrawingManager
    {
        /// <summary>
        /// Tracks one image file: canvasNr is -1 until a canvas is assigned, and www holds the
        /// download so it is fetched only once.
        /// </summary>
        private class CorridorDrawing
        {
            public readonly string fname;
            public WWW www;
            public int canvasNr;

            public CorridorDrawing(string fname)
            {
                this.fname = fname;
                canvasNr = -1;
            }
        }

        /// <summary>
        /// Caps how many drawings NotifyImageSaved may add; ProcessImages does not apply it.
        /// </summary>
        private readonly int numDrawings = 10;
        /// <summary>
        /// Prefix of the canvas object names; the rest of each name is parsed as the canvas number.
        /// </summary>
        private readonly string canvasObjPrefix = "Tekening";

        private List<CorridorDrawing> drawings = new List<CorridorDrawing>();

        // The drawings that the player created in the drawing engine in the mobile game
        private JSONArray playerDrawings;

        public void Init()
        {
            Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneChanged);

            GameController.Instance.StartCoroutine(RequestData());
        }

        private IEnumerator RequestData()
        {
            while(!ProfileMan.HasProfile)
            {
                yield return null;
            }

            MonoSingleton<ProfileMan>.Instance.GetData("child/drawings/", OnDrawingsDataReceived);
            MonoSingleton<ProfileMan>.Instance.GetData("child/files/drawings/", OnPlayerDrawingsReceived);
        }

        /// <summary>
        /// On error an empty array is stored, which still releases ProcessImages from its wait.
        /// </summary>
        private void OnPlayerDrawingsReceived(ProfileRequestData data)
        {
            if (data.Error == ProfileErrors.None)
            {
                playerDrawings = data.JSON.GetArray("array");
            }
            else
            {
                playerDrawings = new JSONArray();
            }
        }

        public void OnDrawingsDataReceived(ProfileRequestData data)
        {
            GameController.Instance.StartCoroutine(ProcessImages(data));
        }

        private IEnumerator ProcessImages(ProfileRequestData data)
        {
            while (playerDrawings == null)
                yield return null;

            if (data.Error != ProfileErrors.None)
            {
                yield break;
            }

            // Maps each drawing id to whether its storydrawing number is above zero; ToDictionary
            // throws on duplicate ids.
            var isStoryDrawing = data.JSON.GetArray("array").ToDictionary(i => i.Obj.GetString("id"), i => i.Obj.GetNumber("storydrawing") > 0);

            // Replacing the list drops any canvas assignments and cached downloads made earlier.
            drawings = new List<CorridorDrawing>();
            for (var i = 0; i < playerDrawings.Length; i++)
            {
                var fname = playerDrawings[i].Str;
                // Remove .png and _xxx (where xxx is canvasnr)
                if (fname.Contains("miniature"))
                {
                    // Example: "abc_miniature.png" loses ".png" and is split on underscores,
                    // giving the id "abc".
                    var id = fname.Replace(".png", string.Empty).Split('_')[0];

                    // Each drawing is divided into three "drawings", namely normal, miniature and back. We only want
                    // to have the miniature version
                    if (isStoryDrawing.ContainsKey(id) && isStoryDrawing[id])
                    {
                        drawings.Add(new CorridorDrawing(fname));
                    }
                }
            }
        }

        private void OnSceneChanged(string scene)
        {
            // Nothing happens outside the corridor or while no drawing is known.
            if (GlobalNames.CorridorSceneName != scene || drawings.Count == 0)
            {
                return;
            }

            // Takes the first object tagged CorridorDrawings; its children are the canvases.
            var canvasContainer = GameObject.FindGameObjectsWithTag("CorridorDrawings")[0];

            AssignCanvases(canvasContainer.transform.childCount);

            var canvases = new Dictionary<int, GameObject>();
            foreach (Transform child in canvasContainer.transform)
            {
                // Example: a child named Tekening3 yields canvas number 3. Only canvases that have
                // a drawing are collected.
                int sceneCanvasNr = int.Parse(child.name.Remove(0, canvasObjPrefix.Length));
                if (drawings.Any(d => d.canvasNr == sceneCanvasNr))
                {
                    canvases.Add(sceneCanvasNr, child.gameObject);
                }
            }

            GameController.Instance.StartCoroutine(SetCorridorDrawings(canvases));
        }

        /// <summary>
        /// Unassigned drawings are shuffled by sorting on random values, then given the lowest free
        /// canvas numbers from 0 up until drawings or canvases run out. Example: with 4 canvases
        /// and canvas 1 taken, two new drawings get 0 and 2. Assignments persist across corridor
        /// visits.
        /// </summary>
        private void AssignCanvases(int numSceneCanvases)
        {
            var unusedDrawings = drawings.Where(d => d.canvasNr == -1).OrderBy(d => Random.value).ToList();
            if (unusedDrawings.Count > 0)
            {
                int d_i = 0;
                for (int c_i = 0; c_i < numSceneCanvases; c_i++)
                {
                    if (drawings.Any(d => d.canvasNr == c_i))
                    {
                        continue;
                    }

                    unusedDrawings[d_i++].canvasNr = c_i;

                    if (d_i == unusedDrawings.Count)
                        break;
                }
            }
        }

        /// <summary>
        /// Downloads run one after another, and a download starts only when www is null, so later
        /// corridor loads reuse the cached result.
        /// </summary>
        private IEnumerator SetCorridorDrawings(Dictionary<int, GameObject> canvases)
        {
            var drawingsForCc = drawings.Where(d => d.canvasNr != -1);
            foreach (var drawing in drawingsForCc)
            {
                if (drawing.www == null)
                {
                    var path = string.Format("{0}{1}/drawings/{2}", PathInfo.ApiURL, MonoSingleton<ProfileMan>.Instance.Profile.Id, drawing.fname);
                    drawing.www = new WWW(path);

                    yield return drawing.www;
                }

                if (string.IsNullOrEmpty(drawing.www.error))
                {
                    // A new texture is filled from the downloaded bytes and applied before it
                    // becomes the canvas material's main texture.
                    var drawTex = new Texture2D(drawing.www.texture.width, drawing.www.texture.height);
                    drawing.www.LoadImageIntoTexture(drawTex);
                    drawTex.Apply();
                    if (!canvases.ContainsKey(drawing.canvasNr))
                    {
                        Debug.LogWarning($"Drawing {drawing.www.url} was assigned to canvas {drawing.canvasNr}. This Canvas Was not found!");
                        continue;
                    }
                    canvases[drawing.canvasNr].SetActive(true);
                    canvases[drawing.canvasNr].GetComponent<Renderer>().material.mainTexture = drawTex;
                }
            }
        }

        // In the Mobile game, when a player's drawing is saved, we need to notify this manager so that a new image might
        // be retrieved on the next corridor level load, so that wasilangos could do their silly thing with it
        public void NotifyImageSaved(string filename)
        {
            // Clearing www makes the next corridor load download the file again; SingleOrDefault
            // throws if two entries share the filename.
            var existing = drawings.SingleOrDefault(d => d.fname == filename);
            if (existing != null)
            {
                // Update the old image - timestamp has changed
                existing.www = null;
            }
            else if (drawings.Count < numDrawings) // do not go above max number of drawings
            {
                drawings.Add(new CorridorDrawing(filename));
            }
        }
    }
}
