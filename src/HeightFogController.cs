/*
 * Turns the HEIGHTFOG_ON shader keyword on and off with this component, and once at Start pushes
 * its fog values to global shader properties.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HeightFogController : MonoBehaviour
{
	public float fogHeight;
	public float fogStart = 10;
	public float fogEnd = 15;
	public Color fogColor = Color.black;

	void OnEnable() 
	{
		Shader.EnableKeyword("HEIGHTFOG_ON");
	}

	void OnDisable() 
	{
		Shader.DisableKeyword("HEIGHTFOG_ON");
	}

	void Start() 
	{
		// Pass variables to shader
		Shader.SetGlobalFloat("_FOGHEIGHT", fogHeight);
		Shader.SetGlobalFloat("_FOGSTART", fogStart);
		Shader.SetGlobalFloat("_FOGEND", fogEnd);
		Shader.SetGlobalColor("_HFCOLOR", fogColor);
	}
}
