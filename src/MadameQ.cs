/*
 * Shows the hammer and the book, and plays hammer, footstep, junk-search and page-turn sounds. The
 * sounds go through the NPCController's audio source, most with random volume and pitch. These
 * private methods are only reachable by name from outside this class.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Lornevel;
using Lornevel.Story;

public class MadameQ : MonoBehaviour
{
    private GameObject book;
    public AudioClip hammerHitSound;
    public AudioClip searchingThroughJunkSound;
    public AudioClip pageTurnQSound;

    static readonly string HammerName = "Hammer";
	
	/// <summary>
	/// Searches the hierarchy on every call. The hammer shows only when passed 1.
	/// </summary>
	void BrigethForthTheHammar(int show)
    {
        transform.FindChildRecursively(HammerName).gameObject.SetActive(show == 1);
    }

	void OnBookAnimStart()
	{
        // The book is looked up once and then cached.
        if (book == null)
        {
            book = transform.FindChildRecursively("Book").gameObject;
        }
        book.SetActive(true);
        // Stop followed by Play restarts the animation from the beginning, even if it is already
        // playing.
        book.GetComponent<Animation>().Stop();
        book.GetComponent<Animation>().Play();
	}

    void HammerHit()
    {
        // Volume falls between 0.2 and 0.4 and pitch between 0.9 and 1.1.
        PlayAudio(hammerHitSound, (Random.value * 0.2f) + 0.2f, (Random.value * 0.2f) + 0.9f);
    }

    void FootDownLouder()
    {
        // Uses the same volume and pitch ranges as FootDown.
        FootDown();
    }

    void FootDown()
    {
        AudioClip yawAFootDown = GameController.Story.SoundBundleMan.GetSound("FootDown");
        PlayAudio(yawAFootDown, (Random.value * 0.7f) + 0.3f, (Random.value * 0.4f) + 0.6f);
    }

    void SearchingThroughJunk()
    {
        PlayAudio(searchingThroughJunkSound, 1f, 1f);
    }

    void PageTurnQ()
    {
        PlayAudio(pageTurnQSound, (Random.value * 0.5f) + 2f, (Random.value * 0.2f) + 0.9f);
    }

    void PlayAudio(AudioClip sound, float volume, float pitch)
    {
        NPCController controller = gameObject.GetComponent<NPCController>();
        controller.SoundEffect.SetLocalVolume(volume, controller.AudioSource);
        controller.AudioSource.pitch = pitch;
        controller.AudioSource.PlayOneShot(sound);
    }
}
