/*
 * Adds an audio source and sound effect at start. Open and Close play their clip once on that
 * source, so they need Start to have run.
 */
using UnityEngine;

public class QDrawingBoard : MonoBehaviour {

    public AudioClip open;
    public AudioClip close;

	// Use this for initialization
	void Start () {
        gameObject.AddComponent<AudioSource>();
        gameObject.AddComponent<SoundEffect>();
	}

    void Open() {
        GetComponent<AudioSource>().PlayOneShot(open);
    }

    void Close() {
        GetComponent<AudioSource>().PlayOneShot(close);
    }
}
