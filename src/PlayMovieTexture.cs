/*
 * Loops and plays the movie texture on the renderer's first shared material when the object
 * starts.
 */
using UnityEngine;

public class PlayMovieTexture : MonoBehaviour {	
	void Start () {
		MovieTexture movie = GetComponent<Renderer>().sharedMaterials[0].mainTexture as MovieTexture;
		movie.loop = true;
		movie.Play ();
	}
}
