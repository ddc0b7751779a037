using UnityEngine;

/// <summary>
/// On Start, sets a random texture from Textures as the main texture of the renderer material at
/// ShaderIndex.
/// </summary>
public class RandomTextureOnStartup : MonoBehaviour {
    
    public int ShaderIndex = 0;

    public Texture[] Textures;
	
    Material mat;
	// Use this for initialization
	void Start () {
		// The materials array holds per-renderer instances, so other objects sharing the material
		// keep their texture.
		mat = gameObject.GetComponent<Renderer>().materials[ShaderIndex];
		if ((mat != null) && (Textures.Length > 0)) 
		{
			int idx = Random.Range (0, Textures.Length);
			mat.mainTexture = Textures[idx];
			
		}
	
	}
}
