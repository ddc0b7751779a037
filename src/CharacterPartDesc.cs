using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Helpers;
using System.Linq;
using Lornevel;
using System.Xml.Serialization;

// A MeshPart contains the data for one mesh
public class MeshPart
{
	[XmlAttribute("meshid")]
	public string MeshId { get; set; }

	[XmlAttribute("texturepath")]
	public string TexturePath { get; set; }

	[XmlAttribute("condition")]
	public SlotCondition Condition { get; set; }

	// When ready, holds the material for this mesh
	[XmlIgnore]
	public Material Material { get; set; }

	// When ready, holds the GameObject holding the SkinnedMeshRenderer
	[XmlIgnore]
	public GameObject Mesh { get; set; }

	// when ready, holds the string holder with all the bones for this mesh
	[XmlIgnore]
	public StringHolder Bones { get; set; }
	
	[XmlIgnore]
	public Texture2D[] EyeTextures { get; set; }

	/// <summary>
	/// Texture path "parts/hat01.tga" gives material id "hat01".
	/// </summary>
	public string MaterialId { get { return Path.GetFileNameWithoutExtension(this.TexturePath); } }
	/// <summary>
	/// Mesh id "hat01" gives bone asset name "hat01_bonenames".
	/// </summary>
	public string BoneNamesId { get { return this.MeshId + "_bonenames"; } }
}

// A CharacterPartDesc describes all data to add a character part (hair, accessoirs, head etc...) to your character in the dress room
[XmlRoot("part")]
public class CharacterPartDesc 
{
	/// <summary>
	/// Eye bundles hold this many variants per part, suffixed 00 to 03.
	/// </summary>
	private static readonly int nbEyeTextures = 4;
	public static readonly string defaultImageName = "defaultItem.png";

	private JSONObject dbData = null;
	private Texture2D image = null;
	private WWW imageWWW = null;
	private static WWW defaultImageWWW = null;
	private bool isLoaded = false;

	/// <summary>
	/// Without DB data a part costs 0 and is not purchased, for sale or in the dress room.
	/// </summary>
	public int Price { get { return dbData != null ? (int)dbData["cost"].Number : 0; } } 
	public bool Purchased { get { return dbData != null && dbData["unlocked"].Number > 0; } }
	public bool ForSale { get { if(dbData == null || !dbData.ContainsKey("forsale")) return false; return dbData["forsale"].Number > 0; } }
	public bool InDressRoom { get { if(dbData == null || !dbData.ContainsKey("indressroom")) return false; return dbData["indressroom"].Number > 0; } }

	public bool IsProfileReady
	{
		get
		{
			// Missing DB data or a missing profileready key counts as profile ready.
			if(dbData == null || !dbData.ContainsKey("profileready"))
				return true;
			
			return dbData["profileready"].Number > 0;
		}
	}
	public bool PlayerExclusive
	{
		get
		{
			// Missing DB data or a missing player_exclusive key counts as exclusive.
			return dbData == null || !dbData.ContainsKey("player_exclusive") || dbData["player_exclusive"].Number > 0;
		}
	}


	#region XML_FIELDS

	// The identifier string "4901QA34"
	[XmlAttribute("id")]
	public string Id { get; set; }

	// displayslot "Hair | Head | MakeUp"
	// Different from slottype. This desides in which tab this part will be displayed
	[XmlAttribute("displayslot")]
	public DisplaySlots DisplaySlot { get; set; }

	// Affected bone "headpiece"
	[XmlElement("bone")]
	public string Bone { get; set; }

	// slotype "Hats"
	// Multiple slots can be filled by one part (full skin jumpsuit takes head, normal top and bottom)
	// Different from displayslot!!
	[XmlElement("slot")]
	public BodyParts[] Slots { get; set; }

	// Gender of the part "Boy/Girl"
	[XmlAttribute("gender")]
	public string Gender { get; set; }

	// Multiple sets of textures and meshes that belong to this part
	[XmlElement("mesh")]
	public MeshPart[] Meshes { get; set; }

	// Url reference to the preview image
	[XmlAttribute("image")]
	public string ImageFilename { get; set; }

	/// <summary>
	/// The XML root is an array of part elements.
	/// </summary>
	public static IEnumerable<CharacterPartDesc> LoadFromXml(string xml)
	{
		return Helpers.XmlSerializer.DeserializeXml<CharacterPartDesc[]>(xml);
	}
	#endregion

	#region preview image
	// Holds the www class that is used to dynamically download the image for this part
	// If the file is not available on the server -> set this connection to the default image
	private WWW ImageWWW
	{
		get 
		{
			// The download starts on first access, so reading IsImageLoaded or Image begins it.
			if(imageWWW == null)
				return imageWWW = new WWW(PathInfo.AssetbundleBaseURL + this.ImageFilename);
			else
				return imageWWW;
		}
	}
	
	// static, so same www is used for all shop parts where no image is available.
	private static WWW DefaultImageWWW
	{
		get
		{
			// Shared by every part whose own image download reports an error.
			if(defaultImageWWW == null)
				return defaultImageWWW = new WWW(PathInfo.AssetbundleBaseURL + defaultImageName);
			else
				return defaultImageWWW;
		} 
	}

	public void SetDBData(JSONObject obj)
	{
		// Mismatched ids are logged and the data is dropped, leaving the previous DB data in
		// place.
		if(obj["id"].Str != this.Id)
		{
			Debug.LogError("DB Data and character part do not match!");
		}
		else
		{
			dbData = obj;
		}
	}

	public bool HasDbData
	{
		get
		{
			return dbData != null;
		}
	}

	// Is the image done loading
	public bool IsImageLoaded { get { return image != null || (string.IsNullOrEmpty(ImageWWW.error) ? ImageWWW.isDone : DefaultImageWWW.isDone); } }
	
	// The loaded 2d image
	public Texture2D Image 
	{
		get
		{
			if(image == null)
			{
				WWW www = string.IsNullOrEmpty(ImageWWW.error) ? ImageWWW : DefaultImageWWW;
				
				// Generates an empty texture
				image = new Texture2D(www.texture.width, www.texture.height);
				
				// This code takes the image that was loaded into the www and stores it into our image
				www.LoadImageIntoTexture(image);
				
				// Applies all of the byte data to the texture
				image.Apply();
				
				// filling image, so www is not needed anymore
				ImageWWW.Dispose();
				// The next ImageWWW access would start a new download, but image is already set so
				// it never happens.
				imageWWW = null;

			}
			
			return image;
		}
	}
	#endregion
	
	public bool IsLoaded { get { return isLoaded; } }

	/// Loads all assetbundle data, for a few frames
	/// Use the forsale field in CharacterPartManager to see which parts should be loaded
	/// (all parts are saved in assetbundles for the bundle conversion, but that doesn't mean all are for sale)
	public IEnumerator Load()
	{
		// Was this part loaded already? If so exit the loadingcorutine straight away
		if(isLoaded)
		{ 
			// Calling Load again after completion returns immediately; callers wait on IsLoaded
			// instead.
			yield break;
		}
		
		// Isn't loaded yet.. so enter the coruting
		isLoaded = false;

		// Loop all mesh entries
		foreach(MeshPart part in this.Meshes)
		{
			Texture2D texture = null;
			string textureurl;

			// Eye textures are stored in a different location
			if(part.MeshId.Contains("eyes"))
			{
				// Eye textures are stored in a different set where multiple textures are
				textureurl = string.Format("{0}eyetextures.assetbundle", PathInfo.AssetbundleBaseURL);
				// All eye parts share one bundle, downloaded before textures are pulled from it.
				yield return AssetBundleManager.Instance.StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(textureurl));
				
				AssetBundle eyesbundle = AssetBundleManager.Instance.GetAssetBundle(textureurl);
				
				if(eyesbundle != null)
				{
					// The id is used to get the eye texture set for 0. The rest of the names will be named similarly
					// On load 0 will be used 
					string baseindex = Path.GetFileName(part.TexturePath);
					// Texture path "eye00.tga" gives assets eye00.tga to eye03.tga; the path must
					// contain "00.tga" or all four names are the same.
					part.EyeTextures = new Texture2D[nbEyeTextures];
					for(int i=0; i<nbEyeTextures; i++)
					{
						// set index of the eye texture
						string eyename = baseindex.Replace("00.tga", string.Format("0{0}.tga", i));
						part.EyeTextures[i] = eyesbundle.LoadAsset(eyename, typeof(Texture2D)) as Texture2D;
					}
					
					// Normal texture for the default skin
					texture = part.EyeTextures[0];
				}
			}
			else
			{
				// Normal parts hold a texture of their own
				string textureid = Path.GetFileNameWithoutExtension(part.TexturePath);
				// Texture path "hat01.tga" gives bundle "<base>hat01_tex.assetbundle" and asset
				// "hat01".
				textureurl = string.Format("{0}{1}_tex.assetbundle", PathInfo.AssetbundleBaseURL, textureid);
				yield return AssetBundleManager.Instance.StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(textureurl));
				
				AssetBundle texbundle = AssetBundleManager.Instance.GetAssetBundle(textureurl);
				if(texbundle == null)
				{
					Debug.LogError("Failed to find bundle : " + textureurl);
				}
				else
				{
					// Use load async to prevent freezing the GUI
					AssetBundleRequest request = texbundle.LoadAssetAsync<Texture2D>(textureid);
					yield return request;
					texture = request.asset as Texture2D;
				}
			}
			
			// A missing texture leaves Material null, but the mesh is still loaded.
			if(texture != null)
			{
				// When the texture is ready the material can be setup
				Material material = new Material(Shader.Find("Lornevel/Unlit-Main"));

				// Guess the blendmode for this texture
				if(part.MeshId.Contains("head"))
				{
					Lornevel.Materials.Helper.SetupMaterial(material, UnityEngine.Rendering.CullMode.Back, Lornevel.Materials.BlendMode.Default, Lornevel.Materials.OutlineMode.SoftOutline, false, false);
				}
				else if(part.MeshId.Contains("eyes"))
				{
					// semitransparent with z write on prevents outline from rendering
					Lornevel.Materials.Helper.SetupMaterial(material, Lornevel.Materials.BlendMode.Semitransparent, false);
				}
				else if(part.Condition == SlotCondition.Top && this.DisplaySlot == DisplaySlots.Hair)
				{
					Lornevel.Materials.Helper.SetupMaterial(material, UnityEngine.Rendering.CullMode.Back, Lornevel.Materials.BlendMode.Default, Lornevel.Materials.OutlineMode.SoftOutline, false, false);
				}
				else if(this.DisplaySlot == DisplaySlots.Accesoire 
				        && this.Slots.Contains(BodyParts.Top))
				{
					// only do outline on accesoire over tops
					Lornevel.Materials.Helper.SetupMaterial(material, Lornevel.Materials.BlendMode.Default, true);
				}
				else if(part.MeshId.Contains("eyebrows"))
				{
					Lornevel.Materials.Helper.SetupMaterial(material, Lornevel.Materials.BlendMode.HardAlpha, false);
				}
				else
				{
					Lornevel.Materials.Helper.SetupMaterial(material, Lornevel.Materials.BlendMode.Default, true);
				}

				material.SetTexture("_MainTex", texture);
				material.SetColor("_Color", Color.white);
				material.name = part.MaterialId;
				
				part.Material = material;
			}
			
			//wait a frame, so it's a bit smoother
			yield return null;
			
			// Texture bundle has a file portion, in which it can destroy all assets in memory with the exception of the downloaded file. 
			// If the bundle was closed before we wanted to load textures -> texture wasn't loaded
			AssetBundleManager.Instance.Unload(textureurl, false);
		
			// move to downloading the mesh
			// Meshes are stored in a different set
			string meshurl = string.Format("{0}{1}_mesh.assetbundle", PathInfo.AssetbundleBaseURL, part.MeshId);
			
			yield return AssetBundleManager.Instance.StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(meshurl));
			AssetBundle meshbundle = AssetBundleManager.Instance.GetAssetBundle(meshurl);
			
			if(meshbundle != null)
			{
				GameObject meshobject = meshbundle.LoadAsset<GameObject>(string.Format("{0}.prefab", part.MeshId));
				part.Mesh = meshobject;
				part.Bones = meshbundle.LoadAsset<StringHolder>(part.BoneNamesId);
				// Unload happens only when the bundle was found; the mesh prefab and bones stay
				// referenced.
				AssetBundleManager.Instance.Unload(meshurl, false);
			}
		}
		
		// Set even when bundles failed, so getters may return null for individual meshes.
		isLoaded = true;
	}

	// Returns the loaded material
	public Material GetMaterial(string meshid)
	{
		// Before loading completes the getters return null rather than partial data.
		if(IsLoaded)
		{
			foreach(MeshPart part in this.Meshes)
			{
				if(part.MeshId == meshid)
					return part.Material;
			}
		}
		
		return null;
	}
	
	// Returns the skinnedmesh renderer of the mesh requested
	public SkinnedMeshRenderer GetSkinnedMeshRenderer(string meshid)
	{
		if(IsLoaded)
		{
			foreach(MeshPart part in this.Meshes)
			{
				if(part.MeshId == meshid && part.Mesh != null)
					return part.Mesh.GetComponent<SkinnedMeshRenderer>();
			}
		}
		
		return null;
	}
	public Texture2D[] GetEyeTextures()
	{
		if(IsLoaded)
		{
			// Only the first eyes mesh is used.
			MeshPart eyes = Meshes.Where(part => part.MeshId.Contains("eyes")).FirstOrDefault();
			if(eyes != null)
				return eyes.EyeTextures;
		}
		
		return null;
	}
	
	// Returns the boned used by this Meshpart ID.
	public string[] GetBoneNames(string meshid)
	{
		// Accessories with a named bone attach to that single bone whether or not they are loaded.
		if(DisplaySlot == DisplaySlots.Accesoire && !string.IsNullOrEmpty(Bone))
		{
			return new string[]{this.Bone};
		}
		
		if(IsLoaded)
		{
			foreach(MeshPart part in this.Meshes)
			{
				if(part.MeshId == meshid && part.Bones != null)
					return part.Bones.content;
			}
		}
		
		return null;
	}
}
