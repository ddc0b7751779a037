/*
 * Tints the camera image with a hue that can drift over time, and swaps the scene fog for short
 * black linear fog while the component is enabled in play mode. Awake checks for image effect
 * support and for the shader, and turns the component off if either is missing. OnEnable starts an
 * iTween loop that moves the hue toward 1 and then bounces between 0 and 1, and it also installs
 * the fog override. OnDisable stops that loop and restores the fog. OnRenderImage writes the
 * current hue, saturation and brightness into the material each frame and blits through it.
 */
using UnityEngine;
using Lornevel;
using LocalAtmospheres;

/// <summary>
/// Rainbow glasses effect.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Rainbow glasses")]
public class RainbowGlassesEffect : MonoBehaviour 
{
	/// <summary>
	/// Shader property that receives the overlay texture, both when the material is built and in
	/// SetOverlayTexture.
	/// </summary>
	private const string _overlayTextureID = "_Overlay";

	// assets
	public Texture overlayTexture;
	public Shader rainbowShader;
	private Material rainbowMaterial;

	private HSBColor currentHsbColor;
	private GameObject fogOverride;
	private FogMode originalFogMode;
	private float originalFogStart;
	private float originalFogEnd;

	// exposed inspector fields
	[Range (0f, 1f)]
	public float hue = 0.571f;
	[Range (0f, 1f)]
	public float brightness = 0.5f;
	[Range (0f, 1f)]
	public float saturation = 1;
	[Range (10, 1000)]
	public float hueChangeTime = 50f;
	public bool autoHueShift = true;

	/// <summary>
	/// Sets the overlay texture all at once.
	/// </summary>
	/// <param name="texture">Texture.</param>
	public void SetOverlayTexture(Texture2D texture)
	{
		this.overlayTexture = texture;
		// Reading Material builds the material on first use. After that, only this call gets a new
		// texture to the shader, because assigning the field alone does not update the existing
		// material.
		this.Material.SetTexture(_overlayTextureID, texture);
	}

	void Awake() 
	{
		if (SystemInfo.supportsImageEffects) 
		{
			if (this.rainbowShader == null)
				this.rainbowShader = Shader.Find("Custom/ColorCorrectedOverlay");

			if (this.rainbowShader == null)
			{
				Debug.LogError("Rainbow shader for RainbowGlassesEffect cannot be found. Has it been included?");
				this.enabled = false;
			}
			else
			{
				if (this.rainbowShader.isSupported)
				{
					// The brightness passed here is a placeholder, because OnRenderImage
					// overwrites all three channels before each use.
					this.currentHsbColor = new Lornevel.HSBColor(this.hue, this.saturation, 0f);
				}
				else
				{
					this.enabled = false;
				}  
			}
		} 
		else 
		{
			this.enabled = false;
		}
	}

	private void ToOne()
	{
		if (this.enabled)
		{
			// ToOne and ToZero chain into each other through their oncomplete names, so the hue
			// keeps sweeping over the full 0 to 1 range. Each sweep takes the full hueChangeTime.
			iTween.ValueTo(gameObject, iTween.Hash(
				"name", "UpdateHue",
				"from", 0f,
				"to", 1f,
				"time", this.hueChangeTime,
				"onupdate", "UpdateHue",
				"oncomplete", "ToZero"
				));            
		}
	}
	private void ToZero()
	{
		if (this.enabled)
		{
			// Every tween uses the name "UpdateHue", which lets OnDisable stop whichever sweep is
			// running with one call.
			iTween.ValueTo(gameObject, iTween.Hash(
				"name", "UpdateHue",
				"from", 1f,
				"to", 0f,
				"time", this.hueChangeTime,
				"onupdate", "UpdateHue",
				"oncomplete", "ToOne"
				));
		}        
	}

	private void UpdateHue(float v)
	{
		this.hue = v;
	}

	/// Returns the rainbow material, creating it from the rainbow shader on first use
	private Material Material 
	{
		get 
		{
			if (this.rainbowMaterial == null) 
			{
				this.rainbowMaterial = new Material(this.rainbowShader);
				this.rainbowMaterial.SetTexture(_overlayTextureID, this.overlayTexture);
				// keep the material out of the scene and unsaved
				this.rainbowMaterial.hideFlags = HideFlags.HideAndDontSave;
			}
			return this.rainbowMaterial;
		}
	}

	void OnEnable()
	{
		if (Application.isPlaying)
		{
			if (this.autoHueShift)
			{
				// The first sweep covers only what is left of the range, at the same rate as later
				// sweeps. With hue 0.571 and hueChangeTime 50, it runs for (1 - 0.571) * 50 =
				// 21.45 seconds and then hands over to ToZero.
				iTween.ValueTo(gameObject, iTween.Hash(
					"name", "UpdateHue",
					"from", hue,
					"to", 1f,
					"time", (1-hue) * this.hueChangeTime,
					"onupdate", "UpdateHue",
					"oncomplete", "ToZero"
					));
			}
			
			OverrideFog();
		}
	}
	
	private void OverrideFog()
	{
		// Returning early keeps a second call from saving the overridden fog values as the
		// originals.
		if (this.fogOverride != null) return;

		// add a new local atmosphere to forcefully override the fogging
		this.fogOverride = new GameObject("FogOverride");
		this.fogOverride.transform.SetParent(this.transform, false);
		FogColor fogColor = this.fogOverride.AddComponent<FogColor>();
		fogColor.targetColor = Color.black;
		LocalAtmosphere localAtmosphere = this.fogOverride.AddComponent<LocalAtmosphere>();
		// Radii of 10 and 11 are in the same units as the linear fog distances set below.
		localAtmosphere.innerRadius = 10f;
		localAtmosphere.outerRadius = 11f;

		// set render settings to linear fog
		this.originalFogStart = RenderSettings.fogStartDistance;
		RenderSettings.fogStartDistance = 10f;
		this.originalFogEnd = RenderSettings.fogEndDistance;
		RenderSettings.fogEndDistance = 20f;
		this.originalFogMode = RenderSettings.fogMode;
		RenderSettings.fogMode = FogMode.Linear;

		// The atmosphere manager is told to re-evaluate so that the new child atmosphere takes
		// effect.
		MonoSingleton<LocalAtmosphereManager>.Instance.CheckAtmopspheres();
	}
	
	private void RestoreFog()
	{
		if (this.fogOverride != null)
		{
			Destroy (this.fogOverride);
		}

		RenderSettings.fogStartDistance = this.originalFogStart;
		RenderSettings.fogEndDistance = this.originalFogEnd;
		RenderSettings.fogMode = this.originalFogMode;

		// The null check lets the fog values be restored even when no manager instance exists to
		// notify.
		if (MonoSingleton<LocalAtmosphereManager>.Instance != null)
		{
			MonoSingleton<LocalAtmosphereManager>.Instance.CheckAtmopspheres();
		}
	}

	void OnDisable() 
	{
		if (Application.isPlaying)
		{
			iTween.StopByName(gameObject, "UpdateHue");
			
			RestoreFog();
		}
	}

	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) 
	{
		Material mat = this.Material;

		this.currentHsbColor.h = this.hue;
		this.currentHsbColor.s = this.saturation;
		this.currentHsbColor.b = this.brightness;

		mat.SetColor ("_StartColor", currentHsbColor.ToColor());

		Graphics.Blit(source, destination, mat);
	}
}
