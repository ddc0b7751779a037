/*
 * Turns a UI element into a paint surface: pointer events map screen positions to pixel
 * coordinates of a render texture, and the next OnRenderObject paints there through a Drawing.
 * LoadTexture must run before painting or LoadWorkTexture, since both use the Drawing it creates.
 * Save is a coroutine that reads the render texture back as PNG, uploads the full image and then a
 * 200x200 miniature, and sets IsSaved only when both uploads succeed.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Networking;

public class DrawTexture : MonoBehaviour, IEndDragHandler, IDragHandler, IPointerDownHandler
{
	private Drawing drawing;
	private Texture2D outline;
	private Vector2 mousePos;
	private Vector2 lastMousePos = Vector2.zero;
	private RectTransform rectTransform;
	public RenderTexture rTexture;
	public Material BrushMaterial;
	public Material BucketMaterial;
	public DrawGame drawGame;
	public int hardness = 10;
	public int lineWidth = 20;
	private int nbStrokes;
	private bool isSaved;
	private bool isDrawing;

	public bool IsSaved { get { return isSaved; } }
	public int NbStrokes { get { return nbStrokes; } }

	void Start ()
	{
		rectTransform = GetComponent<RectTransform> ();
	}

	public byte[] CreateMiniaturePNG ()
	{
		byte[] bytes = new byte[0];
		try {
			Texture2D theTexture = new Texture2D (rTexture.width, rTexture.height);

			RenderTexture.active = rTexture;
			theTexture.ReadPixels (new Rect (0, 0, rTexture.width, rTexture.height), 0, 0);
			RenderTexture.active = null;

			// Resizes the copy in place, so the PNG is 200x200 whatever the render texture size.
			TextureScale.Bilinear (theTexture, 200, 200);

			//Convert the new texture to a png file
			bytes = theTexture.EncodeToPNG ();

			Destroy (theTexture);
		} catch (Exception ex) {
			Debug.LogException (ex);
		}
		// On failure this stays an empty array, which Save treats as a reason to stop.
		return bytes;
	}

	public byte[] CreatePNG ()
	{
		byte[] bytes = new byte[0];
		try {
			Texture2D theTexture = new Texture2D (rTexture.width, rTexture.height);

			RenderTexture.active = rTexture;
			theTexture.ReadPixels (new Rect (0, 0, rTexture.width, rTexture.height), 0, 0);
			RenderTexture.active = null;

			//Convert the new texture to a png file
			bytes = theTexture.EncodeToPNG ();

			Destroy (theTexture);
		} catch (Exception ex) {
			Debug.LogException (ex);
		}
		return bytes;
	}

	public bool LoadTexture (Texture2D outlineTexture)
	{
		try {
			outline = outlineTexture;
			drawing = new Drawing (rTexture, outlineTexture) {
				Hardness = hardness,
			};

			BrushMaterial.SetTexture ("_Outline", outline);
			BucketMaterial.SetTexture ("_Outline", outline);
			nbStrokes = 0;
		} catch (System.OutOfMemoryException oomEx) {
			Bugsnag.Notify (oomEx);
			return false;
		}
		return true;
	}

	public bool LoadWorkTexture (Texture2D work)
	{
		try {
			rTexture.DiscardContents ();
			Graphics.Blit (work, rTexture);
			drawing.Hardness = hardness;
			nbStrokes = 0;
			Resources.UnloadUnusedAssets ();
		} catch (System.OutOfMemoryException oomEx) {
			Bugsnag.Notify (oomEx);
			return false;
		}
		return true;
	}

	/// <summary>
	/// True from a successful LoadTexture until Unload clears the outline.
	/// </summary>
	public bool IsLoaded { get { return outline != null; } }

	public void Unload ()
	{
		ClearBrushTextures ();
		outline = null;
		rTexture.DiscardContents ();
		drawing = null;
		Resources.UnloadUnusedAssets ();
	}

	public void ClearBrushTextures ()
	{
		BrushMaterial.SetTexture ("_Outline", null);
		BucketMaterial.SetTexture ("_Outline", null);
	}

	private void SetMousePos (Vector3 pos)
	{
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle (rectTransform, pos, Camera.main, out mousePos)) {
			// Scales local UI units to texture pixels, then shifts x by half the texture width so
			// local x 0 lands mid-texture; with a 500-wide rect and 1000x1000 texture, local
			// (-250, 100) becomes (0, 200).
			mousePos *= rTexture.height / rectTransform.rect.width;
			mousePos.x += rTexture.width / 2;
		}
		// If the point conversion fails, the previous mousePos is checked again here.
		if (mousePos.x >= 0 && mousePos.x <= rTexture.width &&
			mousePos.y >= 0 && mousePos.y <= rTexture.height) {
			isDrawing = true;
		} else {
			isDrawing = false;
		}
	}

	void OnRenderObject ()
	{
		if (isDrawing) {
			// Counts painted frames, so Save skips uploading when nothing was painted since the
			// last load.
			nbStrokes += 1;

			drawing.PaintColor = drawGame.ActiveColor;

			if(drawGame.ActiveTool == PaintTool.PaintBrush ) {
				drawing.PaintLine (lastMousePos, mousePos, lineWidth, BrushMaterial, true);
			} else {
				// Passes one point with a width of twice the texture width, so the brush quad
				// covers the whole texture.
				drawing.PaintLine (mousePos, mousePos, rTexture.width * 2, BucketMaterial, false);
			}

			// Cleared so each pointer event paints at most once.
			isDrawing = false;
		}
		// Updated every frame so the next brush segment starts where this one ended.
		lastMousePos = mousePos;
	}

	public IEnumerator Save (string filename)
	{
		isSaved = false;

		if (NbStrokes > 0) {
			bool imageSaved = false;
			bool imageUploadDone = false;
			byte[] png = CreatePNG ();
			// Exits with isSaved still false.
			if (png.Length == 0) {
				yield break;
			}
			var putData = new JSONObject ();
			putData.Add ("data", Convert.ToBase64String (png));
			putData.Add ("filename", filename);
			ProfileMan.Instance.PutData ("child/files/drawing", putData.ToString (), (ProfileRequestData data) => {
				if (data.Error == ProfileErrors.None) {
					imageSaved = true;
				} else {
					Debug.LogError (string.Format ("Failed to save drawing: {0}", data.Error));
				}
				imageUploadDone = true;
			});
			// Polls the flag set by the upload callback, one frame per iteration.
			while (!imageUploadDone) {
				yield return null;
			}

			if (imageSaved) {
				imageUploadDone = false;
				byte[] pngMiniature = CreateMiniaturePNG ();
				if (pngMiniature.Length == 0) {
					yield break;
				}
				putData = new JSONObject ();
				putData.Add ("data", Convert.ToBase64String (pngMiniature));
				// For example "cat.png" becomes "cat_miniature.png".
				putData.Add ("filename", filename.Replace (".png", "_miniature.png"));
				ProfileMan.Instance.PutData ("child/files/drawing", putData.ToString (), (ProfileRequestData data) => {
					if (data.Error == ProfileErrors.None) {
						isSaved = true;
					} else {
						Debug.LogError (string.Format ("Failed to save miniature of drawing: {0}", data.Error));
					}
					imageUploadDone = true;
				});
				while (!imageUploadDone) {
					yield return null;
				}
			}
		}
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		if (drawGame.ActiveTool == PaintTool.Bucket) {
			SetMousePos (eventData.position);
		} else if (drawGame.ActiveTool == PaintTool.PaintBrush) {
			SetMousePos (eventData.position);
			// Starts the stroke at the press point, so the first segment is a dot rather than a
			// line from the previous stroke's end.
			lastMousePos = mousePos;
		}
		eventData.Use ();
	}

	public void OnDrag (PointerEventData eventData)
	{
		SetMousePos (eventData.position);
		eventData.Use ();
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		SetMousePos (eventData.position);
		eventData.Use ();
	}
}
