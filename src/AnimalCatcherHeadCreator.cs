/*
 * Renders the player's avatar head once into an offscreen texture and turns it into a masked
 * profile picture stored in capturedTexture. TakePicture is the entry coroutine: it waits for
 * profile and avatar data, builds a head model under this object, renders it through avatarCamera
 * into a fresh render texture, then runs CreateProfilePicture. That step copies the pixels, strips
 * the camera's background colour, applies maskTexture as a cut-out and outline map, and releases
 * the render texture.
 */
using System.Collections;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;

public class AnimalCatcherHeadCreator : MonoBehaviour
{
	private static readonly int PicWidth = 128;
	private static readonly int PicHeight = 128;
	private static readonly int PicDepth = 16;
	/// <summary>
	/// Limit for the summed absolute RGBA difference used by IsAlmostTheSameColor.
	/// </summary>
	private static readonly float differenceForColorToBeAcceptable = 0.1f;
	private static readonly Color OutlineColor = Color.black;
	private static readonly Color OverwriteColor = new Color(0f, 0f, 0f, 0f);
	/// <summary>
	/// Mask channel cut-off: red below it removes a pixel, green above it marks an outline.
	/// </summary>
	private static readonly float ColorTreshold = 0.5f;

	[SerializeField] Camera avatarCamera;
	[SerializeField] private Texture2D maskTexture;

	public Texture2D capturedTexture { get; private set; }

	private RenderTexture screenshotRenderTexture;
	/// <summary>
	/// Run as a coroutine; callers can yield on it and read capturedTexture once it finishes.
	/// </summary>
	public IEnumerator TakePicture()
	{
		while (!ProfileMan.HasProfile)
		{
			yield return null;
		}
		// UpdateAvatar is asked for only when the data is missing; the next loop polls each frame
		// until it arrives.
		if(!ProfileMan.Instance.Profile.HasAvatarInfo)
		{
			ProfileMan.Instance.Profile.UpdateAvatar();
		}
		while (!ProfileMan.Instance.Profile.HasAvatarInfo)
		{
			yield return null;
		}
		yield return StartCoroutine(GameController.Instance.PlayerCreator.LoadActiveConfig(true));
		var player = GameController.Instance.PlayerCreator.CreatePlayerModelForHead();
		player.transform.parent = transform;
		player.transform.localRotation = Quaternion.identity;
		player.transform.localPosition = Vector3.zero;

		// Built at 128x128 with a 16-bit depth buffer.
		SetupRenderTexture(PicWidth, PicHeight, PicDepth);

		if (avatarCamera == null)
		{
			Debug.LogError("No avatar camera assigned to the part picker");
			yield break;
		}

		if (!screenshotRenderTexture.IsCreated())
		{
			Debug.LogError("Failed to create render texture to create a profile picture with.");
			yield break;
		}

		avatarCamera.gameObject.SetActive(true);
		avatarCamera.targetTexture = screenshotRenderTexture;
		// Render is called explicitly, so the camera is switched on just for this single frame and
		// off again afterwards.
		avatarCamera.Render();
		avatarCamera.gameObject.SetActive(false);

		// The head model is destroyed only after the pixels have been read back.
		yield return StartCoroutine(CreateProfilePicture());
		Destroy(player);
	}

	/// <summary>
	/// Waiting for the end of the frame lets the explicit render finish before the read-back.
	/// </summary>
	private IEnumerator CreateProfilePicture()
	{
		// Wait until screen render is finished
		yield return new WaitForEndOfFrame();
		// ReadPixels copies from the active render texture, so it must be set first and cleared
		// afterwards.
		RenderTexture.active = screenshotRenderTexture;

		Texture2D texture = new Texture2D(screenshotRenderTexture.width, screenshotRenderTexture.height);
		texture.ReadPixels(new Rect(0, 0, screenshotRenderTexture.width, screenshotRenderTexture.height), 0, 0);

		// Filtering runs on the CPU pixel array; Apply afterwards uploads the result to the GPU.
		FilterTexture(texture);
		texture.Apply();
		
		capturedTexture = texture;

		RenderTexture.active = null;
		screenshotRenderTexture.Release();
	}

	/// <summary>
	/// Reads every pixel and the whole mask, edits the colours in one array, and writes them back
	/// in a single SetPixels call.
	/// </summary>
	private void FilterTexture(Texture2D texture)
	{
		Color backgroundColor = avatarCamera.backgroundColor;
		int width = texture.width;
		int height = texture.height;
		Color[] pixelColors = texture.GetPixels();

		int maskTextureWidth = maskTexture.width;
		int maskTextureHeight = maskTexture.height;
		Color[] maskTextureColors = maskTexture.GetPixels(0,0, maskTextureWidth, maskTextureHeight);

		// used to remap the width and height from the mask texture to fit the new texture
		float reverseHeight = 1f / height;
		float reverseWidth = 1f / width;

		for (int row = 0; row < height; row++)
		{
			for (int column = 0; column < width; column++)
			{
				// GetPixels returns rows one after another, so a pixel sits at column plus row
				// times width.
				int index = column + row * width;
				Color pixelColor = pixelColors[index];
				if (IsAlmostTheSameColor(pixelColor, backgroundColor))
				{
					pixelColors[index] = OverwriteColor;
				}

				// Scales the coordinate to the mask's size; with a 128-row picture and a 64-row
				// mask, row 100 maps to mask row 50, and the clamp keeps the result inside the
				// mask.
				int maskPixelRow = Mathf.Clamp((int)(row * reverseHeight * maskTextureHeight), 0, maskTextureHeight - 1);
				int maskPixelColumn = Mathf.Clamp((int)(column * reverseWidth * maskTextureWidth), 0, maskTextureWidth - 1);
				Color maskPixelColor = maskTextureColors[maskPixelColumn + maskTextureWidth * maskPixelRow];
				// A dark red channel clears the pixel. Otherwise a strong green channel paints it
				// black, but only if it is still opaque, so background pixels cleared above stay
				// transparent.
				if (maskPixelColor.r < ColorTreshold)
				{
					pixelColors[index] = OverwriteColor;
				}
				else if(maskPixelColor.g > ColorTreshold && pixelColors[index].a > ColorTreshold)
				{
					pixelColors[index] = OutlineColor;
				}
			}
		}
		texture.SetPixels(pixelColors);
	}

	/// <summary>
	/// Sums the per-channel differences: (0.2,0.4,0.6,1) and (0.22,0.43,0.6,1) differ by 0.05,
	/// which counts as the same.
	/// </summary>
	private bool IsAlmostTheSameColor(Color color1, Color color2)
	{
		float differenceInColor = 0f;
		differenceInColor += Mathf.Abs(color1.r - color2.r);
		differenceInColor += Mathf.Abs(color1.g - color2.g);
		differenceInColor += Mathf.Abs(color1.b - color2.b);
		differenceInColor += Mathf.Abs(color1.a - color2.a);

		return differenceInColor < differenceForColorToBeAcceptable;
	}

	private void SetupRenderTexture(int screenshotWidth, int screenshotHeight, int screenshotDepth)
	{
		screenshotRenderTexture = new RenderTexture(screenshotWidth, screenshotHeight, screenshotDepth);
		// Format must be set before Create; when ARGB32 is unsupported the constructor's default
		// format is kept.
		if(SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB32))
        {
			screenshotRenderTexture.format = RenderTextureFormat.ARGB32;
        }
		screenshotRenderTexture.isPowerOfTwo = false;
		screenshotRenderTexture.antiAliasing = 1;
		screenshotRenderTexture.depth = screenshotDepth;
		screenshotRenderTexture.Create();
	}
}
