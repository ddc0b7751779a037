/*
 * Attaches a serializable array of name-and-texture pairs to a game object so Unity can edit and
 * save them, alongside a static read-only key string.
 */
using UnityEngine;  

// ------------------------------- //
//     Additional Actor Portraits  //
// ------------------------------- //
public class AdditionalActorPortraits : MonoBehaviour {
	
	[System.Serializable]
	public class PortraitEntry {
		public string portraitName;
		public Texture2D portraitTexture;
	}

	public PortraitEntry[] portraits;
	public static readonly string PortraitProperty = "storyportrait";
}
