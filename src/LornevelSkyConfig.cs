/*
 * Holds a sky material plus camera background and fog colors, each applied only if its flag is
 * set.
 */
using UnityEngine;

public class LornevelSkyConfig : MonoBehaviour
{
	public Material skyMaterial;
	
	public bool changeCameraBackgroundColor;
	public Color cameraBackgroundColor;
	
	public bool changeFogColor;
	public Color fogColor;
}
