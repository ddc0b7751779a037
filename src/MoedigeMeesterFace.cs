/*
 * Shows a random pain face with its matching ouch clip, then restores the default face after
 * hurtTime.
 */
using UnityEngine;

public class MoedigeMeesterFace : MonoBehaviour {
	private MeshFilter meshFilter;
	public Mesh[] _faces;
	public AudioClip[] _audioOuch;
	private readonly float hurtTime = 1f;

	void Start()
	{
		meshFilter = this.gameObject.GetComponent<MeshFilter>();
	}

	public void LookPainFull()
	{
		int ouch = Random.Range(0,_audioOuch.Length);
		// Index 0 is the default face, so _faces needs one more entry than _audioOuch.
		meshFilter.mesh = _faces[1+ouch];
		this.gameObject.GetComponent<AudioSource>().PlayOneShot(_audioOuch[ouch]);
		Invoke("DefaultFace", hurtTime);
	}

	public void DefaultFace()
	{
		meshFilter.mesh = _faces[0];
	}
}
