using UnityEngine;

/// <summary>
/// Picks a random color from colors on Start and applies it to one renderer material. When a
/// ParticleSystem is present, it applies the color through the _TintColor property of that
/// renderer's material instead. OnClick repeats the pick on the cached material.
/// </summary>
public class RandomShaderColorOnStartup : MonoBehaviour {
    
    public int ShaderIndex = 1;

    public Color[] colors;
    Material mat;
    bool isParticleSystem = false;

	// Use this for initialization
	void Start () 
    {
	    // ShaderIndex selects from the renderer's instanced materials; the default of 1 needs at
	    // least two materials.
	    mat = gameObject.GetComponent<Renderer>().materials[ShaderIndex];
        if (gameObject.GetComponent<ParticleSystem>() != null)
         isParticleSystem = true;
         
        // Set the material to the material of the particle system renderer
        if (isParticleSystem && gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>() != null)
        {
             // For particle systems this replaces the indexed material with the renderer's first
             // material.
             mat = gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().material;
        }
        
        if ((mat != null) && (colors.Length > 0))
		{
			int idx = Random.Range (0, colors.Length);
            if(!isParticleSystem)
                mat.color = colors [idx];
                
            if(isParticleSystem)     
                mat.SetColor ("_TintColor", colors[idx]);

		}
	
	}
    
    void OnClick()
	{
		if ((mat != null) && (colors.Length > 0)) 
		{
			int idx = Random.Range (0, colors.Length);
            if(!isParticleSystem)
                mat.color = colors [idx];
                
            if(isParticleSystem)     
                mat.SetColor ("_TintColor", colors[idx]);

		}
	
	
	}
}
