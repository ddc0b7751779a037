using UnityEngine;
	
/// <summary>
/// Holds the cutscene data per frame.
/// </summary>
public class CutsceneData : MonoBehaviour
{
	// the image per frame
	public Texture2D[] images;

	// the voice per frame
	public AudioClip[] clips;
	
	/// <summary>
	/// Loads all clips.
	/// </summary>
	public void LoadAudio()
	{
		// clips should line up with images by index, which is how the cutscene player reads them.
		int length = this.clips.Length;
		for(int i = 0; i < length; i++)
		{
			// Starts loading each clip's audio data so it is ready before its frame plays.
			this.clips[i].LoadAudioData();
		}
	}
}
